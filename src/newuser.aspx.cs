/*
 * Registers a user by writing a profile row to user_info and a credential row to user_login with
 * the same PasswordHash.Compute result. It then sets "uid" in session, so the new user counts as
 * signed in.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;

public partial class newuser : System.Web.UI.Page
{
    SqlConnection con;
    SqlCommand cmd;
    protected void Page_Load(object sender, EventArgs e)
    {
        con = new SqlConnection(ConfigurationManager.ConnectionStrings["conn"].ConnectionString);
        con.Open();
    }
    protected void userreg_Click(object sender, EventArgs e)
    {
        // Computed once so both inserts hold the identical value that login.aspx recomputes and
        // compares.
        string hash = PasswordHash.Compute(uid.Text, pass.Text);
        cmd = new SqlCommand("insert into user_info (user_name,user_email,user_id,password) values(@user_name,@user_email,@user_id,@password)", con);
        cmd.Parameters.AddWithValue("@user_name", unm.Text);
        cmd.Parameters.AddWithValue("@user_email", uemail.Text);
        cmd.Parameters.AddWithValue("@user_id", uid.Text);
        cmd.Parameters.AddWithValue("@password", hash);
        cmd.ExecuteNonQuery();
        cmd = new SqlCommand("insert into user_login (user_id,password) values(@user_id,@password)", con);
        cmd.Parameters.AddWithValue("@user_id", uid.Text);
        cmd.Parameters.AddWithValue("@password", hash);
        cmd.ExecuteNonQuery();
        // Reached only after both inserts succeed, since ExecuteNonQuery throws on failure.
        Session["uid"] = uid.Text;
    }
}
