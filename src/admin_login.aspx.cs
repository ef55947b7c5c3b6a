/*
 * Checks admin credentials against the admin table, stores the matching id in session and opens
 * the admin home page. Page_Load opens the connection that login_admin_Click then uses, since
 * ASP.NET raises Load before click events.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;

public partial class admin_login : System.Web.UI.Page
{
    SqlConnection con;
    SqlDataAdapter da;
    DataTable dt;
    protected void Page_Load(object sender, EventArgs e)
    {
        con = new SqlConnection(ConfigurationManager.ConnectionStrings["conn"].ConnectionString);
        con.Open();
    }
    protected void login_admin_Click(object sender, EventArgs e)
    {
        string str = "select * from admin where admin_id=@admin_id and password=@password";
        SqlDataAdapter da = new SqlDataAdapter(str, con);
        da.SelectCommand.Parameters.AddWithValue("@admin_id", aid.Text);
        // The password parameter is PasswordHash.Compute over both the entered id and password, so
        // stored rows must hold values produced the same way.
        da.SelectCommand.Parameters.AddWithValue("@password", PasswordHash.Compute(aid.Text, pass.Text));
        DataTable dt = new DataTable();
        da.Fill(dt);
        // Any matching row counts as success, and only the first row's admin_id is kept.
        if (dt.Rows.Count > 0)
        {
            Session["aid"] = dt.Rows[0]["admin_id"].ToString();
            Response.Redirect("~/admin/admin_home.aspx");
        }
        else
        {
            Response.Write("Username & Password invalid ");
        }
    }
}
