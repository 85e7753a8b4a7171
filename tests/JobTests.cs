using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Comptabilité_V2;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the forms as the program joins them, against the MariaDB stand-in loaded by stubs/start-db.sh.
public class JobTests : IDisposable
{
    /// <summary>
    /// COMPTA_DB_SERVER picks the database host; without it the tests use localhost.
    /// </summary>
    private static readonly string Connection = "Server=" + (Environment.GetEnvironmentVariable("COMPTA_DB_SERVER") ?? "localhost")
        + ";Database=Comptabilité;User ID=app_user;Password=<password>";

    /// <summary>
    /// Reads a private instance field by name; a misspelt name ends in a NullReferenceException.
    /// </summary>
    private static T Get<T>(object form, string field)
    {
        return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    // Clicks the button and returns the texts of the message boxes it shows, closing each one.
    private static List<string> Click(object form, string button)
    {
        List<string> messages = new List<string>();
        using (Timer timer = new Timer { Interval = 50 })
        {
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    messages.Add(Get<string>(box, "msgbox_text"));
                    box.Close();
                }
            };
            timer.Start();
            Get<Button>(form, button).PerformClick();
        }
        return messages;
    }

    private static object Sql(string text, params object[] values)
    {
        using (MySqlConnection connection = new MySqlConnection(Connection))
        {
            connection.Open();
            MySqlCommand command = new MySqlCommand(text, connection);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return command.ExecuteScalar();
        }
    }

    /// <summary>
    /// Eight hex characters of a new Guid keep categories from one run from clashing with those of
    /// earlier runs.
    /// </summary>
    private static string NewName()
    {
        return "Test " + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    /// <summary>
    /// Only a ComboBox or a ListBox is expected; any other control fails the cast.
    /// </summary>
    private static List<string> Items(object form, string field)
    {
        object control = Get<object>(form, field);
        System.Collections.IList items = control is ComboBox ? (System.Collections.IList)((ComboBox)control).Items : ((ListBox)control).Items;
        return items.Cast<string>().ToList();
    }

    /// <summary>
    /// Closing every window after each test lets the next one find its forms with Single and
    /// OfType.
    /// </summary>
    public void Dispose()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Close();
        }
    }

    [Fact]
    public void Form1ButtonsOpenTheirForms()
    {
        Form1 main = new Form1();
        main.Show();
        Click(main, "btnDepense");
        Click(main, "btnCredit");
        Click(main, "btnAjoutDepense");
        Click(main, "btnAjoutCredit");
        // Only one Form4 opens for each side, so sorting the sides gives exactly 0 then 1.
        List<Form> opened = Application.OpenForms.Cast<Form>().ToList();
        Assert.Single(opened.OfType<Form2>());
        Assert.Single(opened.OfType<Form3>());
        Assert.Equal(new[] { 0, 1 }, opened.OfType<Form4>().Select(f => Get<int>(f, "credit")).OrderBy(s => s));
    }

    // Rows of two old periods, each side, put straight in; the list shows one period and one side.
    private static void ListShowsChosenPeriod(Func<Form> list, string valeur, string other, System.Drawing.Color color)
    {
        // The 1999 rows are deleted first so reruns see only these four entries.
        Sql("DELETE FROM Compta WHERE Periode IN ('1999-01', '1999-02')");
        int idType = Convert.ToInt32(Sql("INSERT INTO TypeFrais (NomType, Valeur) VALUES (@p0, @p1); SELECT LAST_INSERT_ID()", NewName(), valeur));
        string insert = "INSERT INTO Compta (DateFrais, Periode, Chiffre, Valeur, idType, Description) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)";
        Sql(insert, new DateTime(1999, 1, 5), "1999-01", 10.25m, valeur, idType, "janvier 1");
        Sql(insert, new DateTime(1999, 1, 20), "1999-01", 4m, valeur, idType, "janvier 2");
        Sql(insert, new DateTime(1999, 1, 21), "1999-01", 99m, other, idType, "autre côté");
        Sql(insert, new DateTime(1999, 2, 1), "1999-02", 7.5m, valeur, idType, "février");
        Form form = list();
        form.Show();
        ComboBox periode = Get<ComboBox>(form, "cbxPeriode");
        List<string> periods = Items(form, "cbxPeriode");
        // Periods come in ascending ordinal order, and the list opens on the last one.
        Assert.Equal(periods.OrderBy(p => p, StringComparer.Ordinal), periods);
        Assert.Contains("1999-01", periods);
        Assert.Equal(periods.Last(), periode.Text);

        periode.SelectedItem = "1999-01";
        // The 99 row belongs to the other side and stays out: 10.25 + 4 gives 14.25. The amount
        // reads back with two decimals, so 4 shows as 4.00.
        Assert.Equal(new[] { new DateTime(1999, 1, 5) + " - " + 10.25m + " - " + idType + " - janvier 1", new DateTime(1999, 1, 20) + " - " + 4.00m + " - " + idType + " - janvier 2" }, Items(form, "lstListe"));
        Assert.Equal(Convert.ToString(14.25m), Get<Label>(form, "lblTaux").Text);
        periode.SelectedItem = "1999-02";
        Assert.Equal(new[] { new DateTime(1999, 2, 1) + " - " + 7.50m + " - " + idType + " - février" }, Items(form, "lstListe"));
        Assert.Equal(Convert.ToString(7.50m), Get<Label>(form, "lblTaux").Text);
        Assert.Equal(color, Get<ListBox>(form, "lstListe").ForeColor);
    }

    [Fact]
    public void Form2ListsExpensesOfChosenPeriod()
    {
        ListShowsChosenPeriod(() => new Form2(), "Dépense", "Crédit", System.Drawing.Color.Red);
    }

    [Fact]
    public void Form3ListsCreditsOfChosenPeriod()
    {
        ListShowsChosenPeriod(() => new Form3(), "Crédit", "Dépense", System.Drawing.Color.Green);
    }

    // Adds an entry through Form4 and finds it, with the new total, in the list of the current period.
    private static void AddShowsInList(int side, string addType, string valeur, string saved, Func<Form> list)
    {
        string type = NewName();
        Sql("CALL " + addType + "(@p0)", type);
        string count = "SELECT COUNT(*) FROM Compta";
        long before = (long)Sql(count);
        string periode = DateTime.Today.ToString("yyyy-MM");
        // The total is taken before the entry so the label can be checked against total + 12.50.
        decimal total = (decimal)Sql("SELECT COALESCE(SUM(Chiffre), 0) FROM Compta WHERE Valeur = @p0 AND Periode = @p1", valeur, periode);

        Form4 form = new Form4(side);
        form.Show();
        Get<ComboBox>(form, "cbxType").Text = type;
        Get<TextBox>(form, "tbxDescription").Text = "achat " + type;
        // Without an amount the form only warns, and the row count must not change.
        Assert.Equal(new[] { "Veuillez remplir toutes les cases s'il vous plait!" }, Click(form, "button1"));
        Assert.Equal(before, (long)Sql(count));

        Get<TextBox>(form, "tbxMontant").Text = "12.5";
        Assert.Equal(new[] { saved }, Click(form, "button1"));
        Assert.Equal("", Get<TextBox>(form, "tbxMontant").Text);
        Form after = list();
        // The list opens on this month, which holds only while no later period has rows.
        Assert.Equal(periode, Get<ComboBox>(after, "cbxPeriode").Text);
        Assert.Contains(Items(after, "lstListe"), row => row.EndsWith(" - " + 12.50m + " - " + Sql("SELECT idType FROM TypeFrais WHERE NomType = @p0", type) + " - achat " + type));
        Assert.Equal(Convert.ToString(total + 12.50m), Get<Label>(after, "lblTaux").Text);
    }

    [Fact]
    public void Form4AddsExpense()
    {
        AddShowsInList(0, "AddType2", "Dépense", "Votre dépenses a été enregistré", () => new Form2());
    }

    [Fact]
    public void Form4AddsCredit()
    {
        AddShowsInList(1, "AddType", "Crédit", "Votre crédit a été enregistré", () => new Form3());
    }

    [Theory]
    [InlineData(0, "Votre type de dépense a été ajouté")]
    [InlineData(1, "Votre type de crédit a été ajouté")]
    public void Form5AddsCategoryToItsSide(int side, string saved)
    {
        string type = NewName();
        Form4 entry = new Form4(side);
        entry.Show();
        // btnType opens Form5; the Single lookup relies on Dispose having closed any earlier
        // Form5.
        Click(entry, "btnType");
        Form5 form = Application.OpenForms.OfType<Form5>().Single();
        string count = "SELECT COUNT(*) FROM TypeFrais";
        long before = (long)Sql(count);
        Assert.Equal(new[] { "Vous devez saisir le type s'il vous plaît!" }, Click(form, "btnValider"));
        Assert.Equal(before, (long)Sql(count));

        Get<TextBox>(form, "tbxType").Text = type;
        Assert.Equal(new[] { saved }, Click(form, "btnValider"));
        Assert.Contains(type, Items(new Form4(side), "cbxType"));
        // 1 - side swaps 0 and 1, so the new category must not appear in the other side's list.
        Assert.DoesNotContain(type, Items(new Form4(1 - side), "cbxType"));
    }

    // An entry is refused, nothing stored and its connection closed, for a category of the other side or an amount that is no number.
    [Theory]
    [InlineData(1, "AddType2", "5")]
    [InlineData(0, "AddType", "5")]
    [InlineData(0, "AddType2", "cinq")]
    public void Form4RefusesEntry(int side, string addType, string montant)
    {
        string type = NewName();
        Sql("CALL " + addType + "(@p0)", type);
        string count = "SELECT COUNT(*) FROM Compta";
        long before = (long)Sql(count);
        Form4 form = new Form4(side);
        form.Show();
        Get<ComboBox>(form, "cbxType").Text = type;
        Get<TextBox>(form, "tbxDescription").Text = "refusé";
        Get<TextBox>(form, "tbxMontant").Text = montant;
        // The database error escapes the click handler unhandled.
        Assert.Throws<MySqlException>(() => Click(form, "button1"));
        Assert.Equal(before, (long)Sql(count));
        // Clearing the pools closes idle pooled connections. Any other app_user connection still
        // listed was left open by the form.
        MySqlConnection.ClearAllPools();
        Assert.Equal(0L, (long)Sql("SELECT COUNT(*) FROM information_schema.PROCESSLIST WHERE USER = 'app_user' AND ID <> CONNECTION_ID()"));
    }
}
