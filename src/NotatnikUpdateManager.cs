/*
 * Checks a remote XML document for a newer release and, if it finds one, lets subscribers decide
 * whether a download page is opened in the browser. CheckForUpdates starts a background thread
 * that downloads the document, parses it in ProcessVersionXML and compares its version number with
 * NotatnikVersionInfo. Both events are raised on that background thread. Every exception is
 * swallowed, and UpdateFinished is then raised in every case.
 */
using System;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using System.Windows.Forms;
using System.Text;

namespace Notatnik
{
	public class NotatnikUpdateManager
	{
		#region Update URL

		const string	m_VersionXMLURL = "https://www.vendor.example/products/notatnik/version.xml";
		#endregion

		#region Events

		/// <summary>
		/// Generated when NotatnikUpdateManager detects an update.
		/// </summary>
		public event NotatnikUpdateAvailableEvent UpdateAvailable;
		/// <summary>
		/// Generated when the whole process of update is finished - even if not update is available.
		/// </summary>
		public event EventHandler UpdateFinished;
		#endregion

		/// <summary>
		/// Returns at once, and results arrive only through the events; each call starts its own
		/// thread.
		/// </summary>
		public void CheckForUpdates()
		{		
			Thread updateThread;
			updateThread = new Thread(new ThreadStart(UpdateCheckingThread));
			updateThread.Start();
		}

		private void UpdateCheckingThread()
		{
			// A rejected document, invalid Base64 content or an exception from an UpdateAvailable
			// handler all end in the empty catch below, so UpdateFinished is still raised.
			try
			{
				// Fetch XML document
				byte[] versionXML;
				versionXML = GetVersionXML();
                
				// Convert to a stream
				MemoryStream stream = new MemoryStream(versionXML);
				stream.Position = 0;
				
				// Check
				ProcessVersionXML(stream);
			}
			catch(Exception)
			{}
			
			// Generate event to clients
			if(UpdateFinished != null)
				UpdateFinished(this, null);
		}

		private byte[] GetVersionXML()
		{
			WebClient webClient = new WebClient();
			try
			{
				return webClient.DownloadData(m_VersionXMLURL);
			}
			finally
			{
				webClient.Dispose();
			}
		}

		/// <summary>
		/// GetElementsByTagName matches descendants at any depth, and the first match is used; a
		/// missing element or unparsable text such as "1a" keeps def.
		/// </summary>
		private int GetIntegerValue(XmlElement elem, string subElemName, int def)
		{
			int result = def;
			

			XmlNodeList subs = elem.GetElementsByTagName(subElemName);
			if(subs.Count > 0)
			{
				if(subs[0] is XmlElement)
				{
					string value = subs[0].InnerXml;
					try
					{
						result = Convert.ToInt32(value);
					}
					catch(Exception)
					{}
				}
			}
			
			return result;
		}

		private string GetStringValue(XmlElement elem, string subElemName, string def)
		{
			string result = def;
			

			XmlNodeList subs = elem.GetElementsByTagName(subElemName);
			if(subs.Count > 0)
			{
				if(subs[0] is XmlElement)
				{
					result = subs[0].InnerXml;

				}
			}
			
			return result;
		}

		/// <summary>
		/// Reads whatsnew/updateType/lang and overwrites title and content only where those
		/// elements exist; otherwise the ref values keep what the caller passed.
		/// </summary>
		private void ExtractTexts(XmlElement whatsnew, string updateType, string lang, ref string title, ref string content)
		{
			
            
			// Get the update type section
			XmlNodeList sections = whatsnew.GetElementsByTagName(updateType);
			if(sections.Count > 0)
				if(sections[0] is XmlElement)
				{
					// Get language section
					XmlElement section = (XmlElement)sections[0];
					XmlNodeList langSections = section.GetElementsByTagName(lang);
					if(langSections.Count > 0)
						if(langSections[0] is XmlElement)
						{
							XmlElement langSection = (XmlElement)langSections[0];
							title = GetStringValue(langSection, "title", title);
							content = GetStringValue(langSection, "content", content);							
						}
				}
		}

		private void ProcessVersionXML(Stream stream)
		{
			int major,minor,build;

			major = NotatnikVersionInfo.Major;
			minor = NotatnikVersionInfo.Minor;
			build = NotatnikVersionInfo.Build;

			// Create XML reader to process the stream we just fetched
			XmlDocument doc = new XmlDocument();
			// No external DTDs or entities are fetched during Load.
			doc.XmlResolver = null;
			doc.Load(stream);

			// Check root element
			if(doc.DocumentElement.Name != "productinfo")
				throw new NotatnikUpdateManagerException("Bad update document");

			// Does it contain the 'id' tag?
			XmlNodeList nodes = doc.DocumentElement.GetElementsByTagName("id");
			// Besides the root check, the first id element must exist and equal the fixed product
			// identifier, or NotatnikUpdateManagerException is thrown.
			if(nodes.Count <= 0)
				throw new NotatnikUpdateManagerException("Bad update document");

			// Check product id
			if(nodes[0].InnerXml != "1649C91B-7C9C-4442-B647-D6389614DAF0")
				throw new NotatnikUpdateManagerException("Bad update document");

			// Yes. Process version
			nodes = doc.DocumentElement.GetElementsByTagName("version");
			// Without a version element nothing is compared and no event is raised.
			if(nodes.Count > 0)	// Found version number
				if(nodes[0] is XmlElement)
				{
					XmlElement version = (XmlElement)nodes[0];
					nodes = version.GetElementsByTagName("number");
					if(nodes.Count > 0)
						if(nodes[0] is XmlElement)
						{
							// Each part defaults to the running version's part, so a document
							// giving only <major>3</major> is read as 3.minor.build.
							XmlElement number = (XmlElement)nodes[0];
							// Process <major> tag
							major = GetIntegerValue(number, "major", major);
							minor = GetIntegerValue(number, "minor", minor);
							build = GetIntegerValue(number, "build", build);
						}
					
					string	dlurl = "";
					// Get 'whatsnew' section
					nodes = version.GetElementsByTagName("whatsnew");
					XmlElement whatsnew = null;
					if(nodes.Count > 0)
						if(nodes[0] is XmlElement)
						{
							whatsnew = (XmlElement)nodes[0];
						}
					
					nodes = version.GetElementsByTagName("updatemethod");
					XmlElement updatemtd = null;

					if(nodes.Count > 0)
						if(nodes[0] is XmlElement)
							updatemtd = (XmlElement)nodes[0];

					// Analyze version numbers to see if the newer version is available
					bool	isNewer = false;
					string	title = "";
					string	content = "";

					// Only the most significant differing part counts: with the running version
					// 2.3.5, a remote 2.4.0 takes the minor branch, while 2.3.5 or 2.2.9 raises no
					// event.
					if(major > NotatnikVersionInfo.Major)
					{
                        
						ExtractTexts(whatsnew, "major", "default", ref title, ref content);
						dlurl = GetStringValue(updatemtd, "major", "");
						isNewer = true;
					}
						else if(major == NotatnikVersionInfo.Major && minor > NotatnikVersionInfo.Minor)
						{
							ExtractTexts(whatsnew, "minor", "default", ref title, ref content);
							dlurl = GetStringValue(updatemtd, "minor", "");
							isNewer = true;
						}
						else if(major == NotatnikVersionInfo.Major && minor == NotatnikVersionInfo.Minor && build > NotatnikVersionInfo.Build)
						{
							ExtractTexts(whatsnew, "build", "default", ref title, ref content);
							dlurl = GetStringValue(updatemtd, "build", "");
							isNewer = true;
						}

					if(isNewer)
						if(UpdateAvailable != null)
						{
							// Decoding happens only when a handler is attached; invalid Base64
							// throws and skips the event.
							content = DecodeContent(content);
							// A handler may set this ref flag to false to decline; if it is left
							// unchanged, the page is opened.
							bool yn = true;
							UpdateAvailable(this, title, content, ref yn);
							if(yn)
							{
								dlurl = GetStringValue(version, "dlpageurl", "");
								Update(NotatnikUpdateMethod.Unknown, dlurl);
							}
						}

				}
		}

		private string DecodeContent(string base64encoded)
		{
			byte[] bytes = Convert.FromBase64String(base64encoded);
			return System.Text.Encoding.UTF8.GetString(bytes);
		}

		/// <summary>
		/// Performs update.
		/// </summary>
		private void Update(NotatnikUpdateMethod mtd, string url)
		{
			Uri uri;
			// Only an absolute http or https URL reaches Process.Start; an empty or other URL does
			// nothing.
			if(url != "" && Uri.TryCreate(url, UriKind.Absolute, out uri)
				&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
				Process.Start(url);
		}
	}
}
