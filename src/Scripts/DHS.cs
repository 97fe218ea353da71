using System;
using System.Text;
using System.Security.Cryptography;

public class DHS
{
	// 1 when userid (the registration code) is the upper-case hex MD5 of email + highscore, else 0
	public static int getMac(string userid, string highscore, string email)
	{
		using (MD5 md5 = MD5.Create())
		{
			string mac = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(email + highscore))).Replace("-", "");
			if (userid == mac)
			{
				return 1;
			}
		}
		return 0;
	}
}
