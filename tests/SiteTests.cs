/*
 * Each test opens fresh Browser sessions against the live site, acts through the pages, and then
 * checks the outcome in the site's SQLite database and the folder where sent mail lands as files.
 * The site's data persists between runs, so each test builds its own identity from a new Guid and
 * looks up only the rows or mails carrying it. Register also leaves its Browser logged in, which
 * later steps rely on.
 */
using System.Data;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Xunit;

// Drives the site started by start.sh at http://127.0.0.1:8080/, reading its database and mail folder.
public class SiteTests
{
    /// <summary>
    /// The base directory is the test build's output folder, and four levels up is the folder
    /// holding both src and stubs.
    /// </summary>
    static readonly string Top = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
    static readonly string MailFolder = Path.Combine(Top, "stubs/mail");

    /// <summary>
    /// A new connection is opened per call and disposed on return. All rows are copied into a
    /// DataTable first, so each result is a plain list of column arrays that outlives the
    /// connection.
    /// </summary>
    static List<object[]> Query(string sql, params (string Name, object Value)[] args)
    {
        using var db = new SqliteConnection("Data Source=" + Path.Combine(Top, "src/App_Data/ecards.db"));
        db.Open();
        var command = new SqliteCommand(sql, db);
        foreach (var (name, value) in args) command.Parameters.AddWithValue(name, value);
        var table = new DataTable();
        table.Load(command.ExecuteReader());
        return table.Rows.Cast<DataRow>().Select(row => row.ItemArray).ToList();
    }

    static string Register(Browser browser)
    {
        // The id is "u" plus 12 hex digits, fresh per call. The mail address is derived from it,
        // so both stay unique across runs.
        var id = "u" + Guid.NewGuid().ToString("N")[..12];
        browser.Get("newuser.aspx");
        browser.Click("userreg", ("unm", "Ann"), ("uemail", id + "@mail.example"), ("uid", id), ("pass", "secret"));
        return id;
    }

    static void LogIn(Browser browser, string id, string password)
    {
        browser.Get("login.aspx");
        browser.Click("login_user", ("uid", id), ("pass", password));
    }

    static void PickSecondCard(Browser browser, string page)
    {
        browser.Get(page);
        // In the send tests, this button name is paired with the card at index 1 in card_id order.
        browser.Click("gv$ctl03$send");
    }

    [Fact]
    public void Register_then_log_in_with_the_new_account()
    {
        var id = Register(new Browser());
        // The natural join links the two tables on their shared columns. Requiring
        // password<>'secret' checks that the plain password was not stored.
        Assert.Equal("Ann", Query("select user_name from user_info natural join user_login where user_id=@id and password<>'secret'", ("@id", id)).Single()[0]);

        var later = new Browser();
        // The wrong password must leave the browser on the login page with the error text; only
        // the right one then lands on index.
        LogIn(later, id, "wrong");
        Assert.Equal("/login.aspx", later.Url);
        Assert.Contains("Username & Password invalid", later.Html);
        LogIn(later, id, "secret");
        Assert.Equal("/index.aspx", later.Url);
    }

    [Fact]
    public void Log_out_clears_the_session()
    {
        var browser = new Browser();
        Register(browser);
        browser.Get("logout.aspx");
        Assert.Equal("/index.aspx", browser.Url);
        // Picking a card while logged out goes to login, so landing there proves the session
        // ended.
        PickSecondCard(browser, "index.aspx");
        Assert.Equal("/login.aspx", browser.Url);
    }

    [Fact]
    public void Admin_log_in_and_its_refusal()
    {
        var browser = new Browser();
        browser.Get("admin_login.aspx");
        browser.Click("login_admin", ("aid", "admin"), ("pass", "wrong"));
        Assert.Equal("/admin_login.aspx", browser.Url);
        Assert.Contains("Username & Password invalid", browser.Html);
        browser.Click("login_admin", ("aid", "admin"), ("pass", "admin"));
        Assert.Equal("/admin/admin_home.aspx", browser.Url);
        // The login above succeeded with "admin", yet no row holds that text, so the stored admin
        // password must be in another form.
        Assert.Empty(Query("select * from admin where password='admin'"));
    }

    [Fact]
    public void Each_list_shows_its_own_cards_only()
    {
        foreach (var page in new[] { "index", "birthday", "festivals", "feelings", "milestones", "specialdays", "newcards" })
        {
            var browser = new Browser();
            browser.Get(page + ".aspx");
            var shown = Regex.Matches(browser.Html, "<td><img src=\"([^\"]*)\" /></td><td>([^<]*)</td><td>([^<]*)</td>")
                .Select(m => $"{m.Groups[1]}|{m.Groups[2]}|{m.Groups[3]}");
            // The index page is matched against every card, because @c='index' makes the filter
            // true for all rows.
            var cards = Query("select path, cover, inside from card_master where category=@c or @c='index'", ("@c", page))
                .Select(r => string.Join("|", r));
            // At least two cards are required so that the second-card picks in other tests have a
            // card to pick. Sorting both sequences makes the comparison ignore display order.
            Assert.True(cards.Count() >= 2, page);
            Assert.Equal(cards.Order(), shown.Order());
        }
    }

    [Fact]
    public void Picking_a_card_leads_to_login_or_to_send_card()
    {
        var browser = new Browser();
        PickSecondCard(browser, "feelings.aspx");
        Assert.Equal("/login.aspx", browser.Url);
        // Registering in the same Browser keeps the session cookie, so the same pick now reaches
        // send_card.
        Register(browser);
        PickSecondCard(browser, "feelings.aspx");
        Assert.Equal("/send_card.aspx", browser.Url);
    }

    [Fact]
    public void Sending_the_second_card_mails_its_own_words_and_image()
    {
        var browser = new Browser();
        var user = Register(browser);
        var to = Guid.NewGuid().ToString("N") + "@mail.example";
        // Row [1] in card_id order supplies the cover as the subject, the inside text, and the
        // image path.
        var card = Query("select card_id, cover, inside, path from card_master where category='birthday' order by card_id")[1];
        PickSecondCard(browser, "birthday.aspx");
        browser.Click("btn_send", ("reid", to), ("snm", "Ann"), ("msg", "See you soon"));
        Assert.Contains("Card Successfully Sent..", browser.Html);

        // The recipient is a fresh Guid address, so exactly one mail file matches. Line endings
        // are normalized so the "\n" checks below hold.
        var mail = Directory.GetFiles(MailFolder).Select(File.ReadAllText).Single(m => m.Contains("To: " + to)).ReplaceLineEndings("\n");
        Assert.Contains("Subject: " + card[1] + "\n", mail);
        Assert.Contains(card[2] + "\n\nAnn's personal Message:\n See you soon", mail);
        var image = File.ReadAllBytes(Path.Combine(Top, "src", (string)card[3]));
        Assert.Contains("filename=" + Path.GetFileName((string)card[3]), mail);
        // The attachment's base64 is split across lines in the mail, so all whitespace is stripped
        // before searching.
        Assert.Contains(Convert.ToBase64String(image), Regex.Replace(mail, "\\s", ""));
        var sent = Query("select user_id, card_id from sender_info where rec_mail_id=@to", ("@to", to)).Single();
        Assert.Equal(new object[] { user, card[0] }, sent);
    }

    [Fact]
    public void Sending_to_an_empty_recipient_fails_with_no_mail_or_row()
    {
        var browser = new Browser();
        Register(browser);
        var message = Guid.NewGuid().ToString();
        // The count taken before sending shows that no mail file was added. The Guid message
        // identifies any row that might have been written.
        var mails = Directory.GetFiles(MailFolder).Length;
        PickSecondCard(browser, "index.aspx");
        browser.Click("btn_send", ("reid", ""), ("snm", "Ann"), ("msg", message));
        Assert.Contains("connection Error", browser.Html);
        Assert.Equal(mails, Directory.GetFiles(MailFolder).Length);
        Assert.Empty(Query("select * from sender_info where msg=@m", ("@m", message)));
    }

    [Fact]
    public void Feedback_is_stored()
    {
        var comment = "Lovely cards " + Guid.NewGuid();
        var browser = new Browser();
        browser.Get("feedback.aspx");
        browser.Click("btn_post", ("nm", "Cy"), ("eid", "cy@mail.example"), ("cmmnt", comment));
        var row = Query("select user_name, email_id from feedback where comment=@c", ("@c", comment)).Single();
        Assert.Equal(new object[] { "Cy", "cy@mail.example" }, row);
    }

    [Fact]
    public void Plain_pages_open_from_the_links_in_the_frame()
    {
        var browser = new Browser();
        browser.Get("index.aspx");
        // The index markup is kept because each Get below overwrites browser.Html.
        var links = browser.Html;
        foreach (var (page, heading) in new[] { ("cart", "Cart"), ("checkout", "Checkout"), ("contactus", "Contact Us"), ("misc", "Misc"), ("season", "Season") })
        {
            Assert.Contains($"href=\"/{page}.aspx\"", links);
            browser.Get(page + ".aspx");
            Assert.Contains("<h1>E-Cards</h1>", browser.Html);
            Assert.Contains($"<h2>{heading}</h2>", browser.Html);
        }
    }
}
