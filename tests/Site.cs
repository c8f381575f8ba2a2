using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace DTableTests;

// A browser of the started site: its own cookies, forms posted the way the pages' encoding wants
// (GB2312 in the main application, UTF-8 under /dtableguest and /mydtable).
public class Site
{
	public static readonly string Base = Environment.GetEnvironmentVariable("BASE_URL") ?? "http://127.0.0.1:8080";
	static readonly Encoding Gb2312;
	static Site() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); Gb2312 = Encoding.GetEncoding("gb2312"); }

	// Marks the rows one test run writes; the grid forms' submit button.
	public static readonly string Stamp = DateTime.Now.Ticks.ToString().Substring(10);
	public static readonly (string, string) Submit = ("submitaddnew", "提交");

	readonly HttpClient client;
	public readonly CookieContainer Cookies = new CookieContainer();
	public HttpResponseMessage Last;

	public Site()
	{
		client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = true }) { BaseAddress = new Uri(Base) };
	}

	static Encoding For(string path) => path.StartsWith("/dtableguest") || path.StartsWith("/mydtable") || path.EndsWith(".html") ? Encoding.UTF8 : Gb2312;

	// Percent-encodes a value the way a browser does on a page of that encoding.
	public static string Enc(string path, string value) => System.Web.HttpUtility.UrlEncode(value, For(path));

	public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path), path);

	public byte[] GetBytes(string path)
	{
		Last = client.GetAsync(path).Result;
		return Last.Content.ReadAsByteArrayAsync().Result;
	}

	public string Post(string path, params (string name, string value)[] fields)
	{
		string body = string.Join("&", fields.Select(f => Enc(path, f.name) + "=" + Enc(path, f.value)));
		ByteArrayContent content = new ByteArrayContent(Encoding.ASCII.GetBytes(body));
		content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
		HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, path) { Content = content };
		return Send(req, path);
	}

	// A multipart post, as the grid control's forms send; files are (field, file name, bytes).
	public string PostFiles(string path, (string name, string value)[] fields, params (string name, string file, byte[] data)[] files)
	{
		MultipartFormDataContent content = new MultipartFormDataContent();
		foreach (var f in fields)
		{
			ByteArrayContent c = new ByteArrayContent(For(path).GetBytes(f.value));
			c.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data") { Name = "\"" + f.name + "\"" };
			content.Add(c);
		}
		foreach (var f in files)
			content.Add(new ByteArrayContent(f.data), f.name, f.file);
		return Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = content }, path);
	}

	string Send(HttpRequestMessage req, string path)
	{
		Last = client.SendAsync(req).Result;
		string html = For(path).GetString(Last.Content.ReadAsByteArrayAsync().Result);
		Assert.False(html.Contains("Application Exception"), path + ": " + Regex.Match(html, "exceptionMessage\">([^<]*)").Groups[1].Value + Regex.Match(html, "<div class=\"details\">([^<]*)").Groups[1].Value);
		Assert.DoesNotContain("Server Error in", html);
		return html;
	}

	// The first group of the pattern's first match.
	public static string Find(string html, string pattern) => Regex.Match(html, pattern, RegexOptions.Singleline).Groups[1].Value;

	// The hidden inputs of a server form (view state), to post it back as a browser does.
	public static (string, string)[] Hidden(string html) =>
		Regex.Matches(html, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
			.Select(m => (m.Groups[1].Value, System.Net.WebUtility.HtmlDecode(m.Groups[2].Value))).ToArray();

	// Signs in to the back office as a browser does: the captcha is read off the page.
	public string AdminLogin(string user, string password, string captcha = null)
	{
		string html = Get("/admin/admin_login.aspx");
		var fields = Hidden(html).ToList();
		fields.AddRange(new[] { ("Admin_User", user), ("Admin_Pw", password), ("Admin_yzm", captcha ?? Find(html, "id=\"L_yzm\">([^<]*)")), ("Button1", "登录") });
		return Post("/admin/admin_login.aspx", fields.ToArray());
	}
}
