using System;
using System.Security.Cryptography;
using System.Text;

// Passwords are stored as PBKDF2 hashes salted with the account id.
public static class PasswordHash
{
    public static string Compute(string id, string password)
    {
        return Convert.ToBase64String(new Rfc2898DeriveBytes(password, Encoding.UTF8.GetBytes("e-cards:" + id), 10000).GetBytes(20));
    }
}
