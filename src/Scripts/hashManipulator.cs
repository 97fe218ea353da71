using System;
using System.Text;
using System.Collections;
using System.Security.Cryptography;

public class hashManipulator
{
	// the same fields, plus "hash": the lower-case hex MD5 of the key=value pairs sorted by key, joined by &
	public Hashtable md5Encode(Hashtable fields)
	{
		Hashtable encoded = new Hashtable(fields);
		ArrayList keys = new ArrayList(fields.Keys);
		keys.Sort(StringComparer.Ordinal);
		StringBuilder pairs = new StringBuilder();
		foreach (object key in keys)
		{
			if (pairs.Length > 0)
			{
				pairs.Append("&");
			}
			pairs.Append(key).Append("=").Append(Convert.ToString(fields[key]));
		}
		using (MD5 md5 = MD5.Create())
		{
			encoded["hash"] = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(pairs.ToString()))).Replace("-", "").ToLower();
		}
		return encoded;
	}
}
