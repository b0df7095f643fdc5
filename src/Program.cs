/*
 * Holds the entry point, an update check and the shared Theme palette. UpdateChecker posts the
 * given value and the running assembly's version as form data to the configured update URL and
 * returns the first entry of the JSON array it gets back. Main registers the assembly resolver,
 * sets up text rendering and runs the app through AppController, while LogException appends errors
 * to a file next to the settings. Theme is a set of mutable static colors and paddings that
 * controls such as FlatComboBox read when they paint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;

public static class UpdateChecker
{
	/// <summary>
	/// Returns null for a failed status, an empty body, a null or empty array and any exception, so
	/// callers need only a null check.
	/// </summary>
	public static async Task<VersionInfo> FetchLatestVersionAsync(string _value)
	{
		try {
			List<KeyValuePair<string, string>> requestContent =
				new List<KeyValuePair<string, string>>();

			requestContent.Add(new KeyValuePair<string, string>("value", _value));

			Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;

			string _SingleVersionStr =
				currentVersion.Major.ToString() + "." +
				currentVersion.Minor.ToString() +
				currentVersion.Build.ToString() +
				currentVersion.Revision.ToString();
			requestContent.Add(new KeyValuePair<string, string>( "version", _SingleVersionStr));

			using (var hc = new HttpClient()) {
				hc.DefaultRequestHeaders.Accept.Add(
					new MediaTypeWithQualityHeaderValue("application/json"));

				using (var request = new HttpRequestMessage(
					HttpMethod.Post, Timer.Properties.Settings.Default.UpdateUrl) {
					Content = new FormUrlEncodedContent(requestContent)
					}) {
					using (var response = await hc.SendAsync(request)) {
						if (response.IsSuccessStatusCode) {
							var responseContent = response.Content.ReadAsStringAsync().Result;

							if (!string.IsNullOrEmpty(responseContent)) {
								// The body must be a JSON array of VersionInfo objects; a single
								// object fails to deserialize into the list and ends in the catch.
								var posts = JsonConvert.DeserializeObject<List<VersionInfo>>(responseContent);

								if (posts != null &&
									posts.FirstOrDefault() != null) {
									return posts.FirstOrDefault();
								}
							}
							return null;
						}
					}
				}
			}
		} catch {}
		return null;
	}
}

/// <summary>
/// Starts the program and logs its errors.
/// </summary>
public static class Program
{
	[STAThread]
	public static void Main()
	{
		AssemblyResolver.RegisterResolver(true);
		Application.EnableVisualStyles();
		// WinForms requires this call before the first window is created, which is why it comes
		// before MainForm is constructed.
		Application.SetCompatibleTextRenderingDefault(false);
		// Runs the message loop until the main window closes.
		new AppController(new MainForm());
	}

	/// <summary>
	/// Appends the exception with its time to the log beside the settings file; a log that cannot
	/// be written is skipped, so logging never raises a second error.
	/// </summary>
	public static void LogException(Exception e)
	{
		try {
			string log = Path.Combine(Path.GetDirectoryName(SettingsPersistence.SettingsPath), "error.log");
			File.AppendAllText(log, DateTime.Now.ToString("o") + " " + e + Environment.NewLine);
		} catch {}
	}
}

#pragma warning disable 1591

public static class Theme
{
	public static Color Background = Color.White;
	public static Color DarkBorder = Color.DarkGray;

	public static Color ButtonBackground = Color.FromArgb(230, 230, 230);
	public static Color HoverBackground = Color.FromArgb(218, 218, 218);
	public static Color PressedBackground = Color.FromArgb(192, 192, 192);
	public static Color LightSurface = Color.FromArgb(244, 244, 244);
	public static Color SelectionBackground = Color.FromArgb(34, 115, 203);
	public static Color SelectionText = Color.White;
	public static Color Ink = Color.Black;
	public static Color SubtleText = Color.FromArgb(90, 90, 90);
	public static Color MutedText = Color.FromArgb(80, 80, 80);

	public static Color TextColor = Color.Black;
	public static Color DisabledTextColor = Color.Gray;

	public static int ItemPadding = 6;
	public static int IconSize = 16;

	public static Color OutlineColor = Color.Black;
	public static Color MutedOutline = Color.Gray;

	public static Color MidGray = Color.FromArgb(150, 150, 150);
	public static Color DeepMidGray = Color.FromArgb(110, 110, 110);
	public static Color DeepGray = Color.FromArgb(70, 70, 70);

	public static Color LightBorder = Color.FromArgb(180, 180, 180);

	public static Padding ItemMargin = new Padding(5, 3, 5, 5);

	public static Padding ControlMargin = new Padding(4, 4, 4, 5);

	/// <summary>
	/// Color is a struct, so this copies ButtonBackground's value at type initialization; later
	/// assignments to ButtonBackground do not change it.
	/// </summary>
	public static Color DefaultBackground = ButtonBackground;

	public static Color BorderLight = Color.FromArgb(162, 162, 162);
	public static Color BorderMedium = Color.FromArgb(132, 132, 132);
	public static Color BorderDeep = Color.FromArgb(110, 110, 110);

	/// <summary>
	/// These are also value copies taken at type initialization, so changing the Border fields
	/// later leaves them as they were.
	/// </summary>
	public static Color ActiveBorderLight = BorderLight;
	public static Color ActiveBorderMedium = BorderMedium;
	public static Color ActiveBorderDeep = BorderDeep;
}
