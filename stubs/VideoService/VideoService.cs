// Stand-in for the video-sharing service: a small HTTP server on 127.0.0.1 that checks logins,
// lists the categories and stores uploads. Usage: VideoService.exe PORT UPLOADDIR
// The accounts ("USER<TAB>PASSWORD" lines of accounts.txt) and the categories
// ("TERM<TAB>LANGUAGE<TAB>LABEL" lines of categories.txt) are read from beside the program.
//   GET  /categories?hl=LANGUAGE  "TERM<TAB>LABEL" lines in that language (else in en-US)
//   GET  /login                   200, or 403 for an unknown user or a wrong password
//   POST /upload                  the body is one line of URL-encoded fields (file, title,
//                                 description, tags, category, private) ending in "\n", then
//                                 the clip's bytes; stored as UPLOADDIR/N/FILE and
//                                 UPLOADDIR/N/metadata.txt, N answered
// Login and upload carry the account as HTTP basic authorization. An upload whose bytes do not
// all arrive is removed.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

static class VideoService
{
    static Dictionary<string, string> s_Accounts = new Dictionary<string, string>();
    static List<string[]> s_Categories = new List<string[]>();
    static string s_strUploadDir;
    static object s_Lock = new object();

    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: VideoService.exe PORT UPLOADDIR");
            return 2;
        }
        foreach (string[] fields in ReadTable("accounts.txt"))
        {
            s_Accounts[fields[0]] = fields[1];
        }
        s_Categories.AddRange(ReadTable("categories.txt"));
        s_strUploadDir = Path.GetFullPath(args[1]);
        Directory.CreateDirectory(s_strUploadDir);

        string strPrefix = "http://127.0.0.1:" + int.Parse(args[0]) + "/";
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(strPrefix);
        listener.Start();
        Console.WriteLine("listening on " + strPrefix);
        Console.Out.Flush();
        while (true)
        {
            ThreadPool.QueueUserWorkItem(Answer, listener.GetContext());
        }
    }

    static List<string[]> ReadTable(string strName)
    {
        List<string[]> table = new List<string[]>();
        foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strName), Encoding.UTF8))
        {
            if (line.Trim().Length > 0)
            {
                table.Add(line.Split('\t'));
            }
        }
        return table;
    }

    static void Answer(object state)
    {
        HttpListenerContext context = (HttpListenerContext)state;
        HttpListenerRequest request = context.Request;
        string strPath = request.HttpMethod + " " + request.Url.AbsolutePath;
        string strBody = "";
        int nStatus = 200;
        try
        {
            if (strPath == "GET /categories")
            {
                strBody = ListCategories(request.QueryString["hl"]);
            }
            else if (strPath == "GET /login")
            {
                nStatus = (GetUser(request) != null) ? 200 : 403;
            }
            else if (strPath == "POST /upload")
            {
                nStatus = Store(request, ref strBody);
            }
            else
            {
                nStatus = 404;
            }
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine(strPath + ": " + ex.Message);
            nStatus = 500;
        }
        try
        {
            byte[] data = Encoding.UTF8.GetBytes(strBody);
            context.Response.StatusCode = nStatus;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }
        catch (Exception)
        {
            // The client went away (a cancelled upload): there is no one to answer.
        }
    }

    static string ListCategories(string strLang)
    {
        StringBuilder text = new StringBuilder();
        foreach (string strTryLang in new string[] { strLang, "en-US" })
        {
            foreach (string[] category in s_Categories)
            {
                if (category[1] == strTryLang)
                {
                    text.Append(category[0] + "\t" + category[2] + "\n");
                }
            }
            if (text.Length > 0)
            {
                break;
            }
        }
        return text.ToString();
    }

    /// <summary>
    /// The user of the request's basic authorization when the password is his; else null.
    /// </summary>
    static string GetUser(HttpListenerRequest request)
    {
        string strAuth = request.Headers["Authorization"];
        if (strAuth == null || strAuth.StartsWith("Basic ") == false)
        {
            return null;
        }
        string strAccount = Encoding.UTF8.GetString(Convert.FromBase64String(strAuth.Substring(6)));
        int nColon = strAccount.IndexOf(':');
        string strPassword;
        if (nColon > 0 && s_Accounts.TryGetValue(strAccount.Substring(0, nColon), out strPassword)
            && strPassword == strAccount.Substring(nColon + 1))
        {
            return strAccount.Substring(0, nColon);
        }
        return null;
    }

    /// <summary>
    /// Reads the upload's first line, "NAME=VALUE&..." URL-encoded, and counts its bytes.
    /// </summary>
    static NameValueCollection ReadFields(Stream input, out long nLength)
    {
        MemoryStream line = new MemoryStream();
        int nByte;
        while ((nByte = input.ReadByte()) >= 0 && nByte != '\n')
        {
            line.WriteByte((byte)nByte);
        }
        nLength = line.Length + 1;
        NameValueCollection fields = new NameValueCollection();
        foreach (string strField in Encoding.UTF8.GetString(line.ToArray()).Split('&'))
        {
            string[] pair = strField.Split(new char[] { '=' }, 2);
            fields[WebUtility.UrlDecode(pair[0])] = (pair.Length == 2) ? WebUtility.UrlDecode(pair[1]) : "";
        }
        return fields;
    }

    static int Store(HttpListenerRequest request, ref string strBody)
    {
        Stream input = request.InputStream;
        long nHeaderLength;
        NameValueCollection fields = ReadFields(input, out nHeaderLength);
        string strUser = GetUser(request);
        string strCategory = fields["category"];
        if (strUser == null || s_Categories.Exists(category => category[0] == strCategory) == false)
        {
            // The rest is read, so that the client gets the answer rather than a broken connection.
            input.CopyTo(Stream.Null);
            return (strUser == null) ? 403 : 400;
        }

        string strDir;
        int nUpload = 1;
        lock (s_Lock)
        {
            while (Directory.Exists(Path.Combine(s_strUploadDir, nUpload.ToString())))
            {
                nUpload++;
            }
            strDir = Directory.CreateDirectory(Path.Combine(s_strUploadDir, nUpload.ToString())).FullName;
        }
        string strFile = Path.Combine(strDir, Path.GetFileName(fields["file"]));
        bool bStored = false;
        try
        {
            long nReceived;
            using (FileStream output = File.Create(strFile))
            {
                input.CopyTo(output);
                nReceived = output.Length;
            }
            if (nHeaderLength + nReceived == request.ContentLength64)
            {
                File.WriteAllText(Path.Combine(strDir, "metadata.txt"),
                    "File: " + Path.GetFileName(strFile) + "\n" +
                    "User: " + strUser + "\n" +
                    "Title: " + fields["title"] + "\n" +
                    "Category: " + strCategory + "\n" +
                    "Private: " + ((fields["private"] == "1") ? "yes" : "no") + "\n" +
                    "Tags: " + fields["tags"] + "\n" +
                    "Description:\n" + fields["description"] + "\n", new UTF8Encoding(false));
                bStored = true;
                strBody = nUpload.ToString();
            }
        }
        finally
        {
            if (bStored == false)
            {
                Directory.Delete(strDir, true);
            }
        }
        return bStored ? 200 : 400;
    }
}
