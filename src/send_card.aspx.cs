/*
 * Emails the card chosen on a category page. It reads the card id, cover and inside text from
 * session, looks up the card's image path in card_master, and sends that image attached. After a
 * successful send, it logs the sender, card, recipient and message in sender_info.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;

public partial class send_card : System.Web.UI.Page
{
    SqlConnection con;
    SqlDataAdapter da;
    DataTable dt;
    SqlCommand cmd;
    protected void Page_Load(object sender, EventArgs e)
    {
        con = new SqlConnection(ConfigurationManager.ConnectionStrings["conn"].ConnectionString);
        con.Open();
    }
    protected void btn_send_Click(object sender, EventArgs e)
    {
        string sid = (string)Session["c_id"];
        // Convert.ToInt32 returns 0 for a null string, so a missing c_id looks up card 0 instead
        // of throwing.
        int c_id = Convert.ToInt32(sid);

        string str = "select * from card_master where card_id=@card_id";
        SqlDataAdapter da = new SqlDataAdapter(str, con);
        da.SelectCommand.Parameters.AddWithValue("@card_id", c_id);
        DataTable dt = new DataTable();
        da.Fill(dt);
        string inside = (string)Session["inside"];
        string cover = (string)Session["cover"];
        string mail = reid.Text;

        // The sender name and personal message are HTML-encoded because the body is sent as HTML,
        // while the inside text from the grid cell is appended unchanged.
        inside = inside + "\n\n" + HttpUtility.HtmlEncode(snm.Text) + "'s personal Message:\n " + HttpUtility.HtmlEncode(msg.Text);

        try
        {

            System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
            message.From = new System.Net.Mail.MailAddress("card.sender@mail.example");
            message.To.Add(mail);
            message.Subject = cover;
            message.Body = inside;
            message.IsBodyHtml = true;

            // Rows[0] throws when no card matched, and the catch below turns that into the generic
            // error.
            string path = dt.Rows[0]["path"].ToString();
                // MapPath turns the stored virtual path into a server file path for the
                // attachment.
                message.Attachments.Add(new System.Net.Mail.Attachment(Server.MapPath(path)));
            System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
            smtp.EnableSsl = true;
            System.Net.NetworkCredential NetworkCred = new System.Net.NetworkCredential("card.sender@mail.example", "SMTP_PASSWORD");
            smtp.Credentials = NetworkCred;
            smtp.Send(message);

            // Runs only after Send returns, so a failed send logs nothing, and it stores the raw
            // msg.Text rather than the encoded copy.
            cmd = new SqlCommand("insert into sender_info (user_id,card_id,rec_mail_id,msg) values(@user_id,@card_id,@rec_mail_id,@msg)", con);
            cmd.Parameters.AddWithValue("@user_id", Convert.ToString(Session["uid"]));
            cmd.Parameters.AddWithValue("@card_id", c_id);
            cmd.Parameters.AddWithValue("@rec_mail_id", mail);
            cmd.Parameters.AddWithValue("@msg", msg.Text);
            cmd.ExecuteNonQuery();
                    
                postmsg.Text = "Card Successfully Sent..";

        }
        catch (Exception x)
        {
            Response.Write("connection Error");
        }

    }
}
