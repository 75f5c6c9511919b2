/*
 * Tests for the WebBase helpers. IFrame output is checked by rendering it to a string through the
 * shared Rendre helper, and SetFocus and OnKeyPress are checked by their effects on real controls.
 * TelechargementBox is run through a full page request on a fake HTTP worker, whose captured
 * headers and body are then inspected.
 */
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using WebBase;
using Xunit;

namespace BackEnd.Tests
{
	public class WebBaseTests
	{
		private static string Rendre(IFrame parCadre)
		{
			StringWriter texte = new StringWriter();
			// RenderControl writes the control's markup into the StringWriter through the
			// HtmlTextWriter, so the caller gets the HTML as plain text.
			parCadre.RenderControl(new HtmlTextWriter(texte));
			return texte.ToString();
		}

		[Fact]
		public void IFrameRendSesAttributs()
		{
			IFrame cadre = new IFrame();
			cadre.NavigateURL = "page.aspx";
			cadre.ImageAlign = ImageAlign.Middle;
			cadre.Scroll = IFrameScroll.No;
			cadre.VSpace = 3;
			cadre.HSpace = 4;
			string html = Rendre(cadre);
			Assert.StartsWith("<iframe", html);
			Assert.Contains("src=\"page.aspx\"", html);
			Assert.Contains("align=\"middle\"", html);
			Assert.Contains("scrolling=\"no\"", html);
			Assert.Contains("vspace=\"3\"", html);
			Assert.Contains("hspace=\"4\"", html);
		}

		[Fact]
		public void IFrameParDefaut()
		{
			string html = Rendre(new IFrame());
			Assert.DoesNotContain("src=", html);
			Assert.DoesNotContain("align=", html);
			// With nothing set, scrolling still renders as auto and vspace as 0, while src and
			// align are left out.
			Assert.Contains("scrolling=\"auto\"", html);
			Assert.Contains("vspace=\"0\"", html);
			IFrame cadre = new IFrame();
			// Setting Scroll to NotSet is what drops the scrolling attribute entirely.
			cadre.Scroll = IFrameScroll.NotSet;
			Assert.DoesNotContain("scrolling=", Rendre(cadre));
		}

		[Fact]
		public void SetFocusEnregistreLeScriptSurLaPage()
		{
			Page page = new Page();
			HtmlForm formulaire = new HtmlForm();
			formulaire.ID = "Form1";
			TextBox saisie = new TextBox();
			saisie.ID = "Saisie";
			// Both adds are needed so the text box's Page resolves through its parents; a detached
			// control has no page to register the script on.
			page.Controls.Add(formulaire);
			formulaire.Controls.Add(saisie);

			global::WebBase.WebBase.SetFocus(saisie);

			Assert.True(page.IsClientScriptBlockRegistered("SetFocus"));
		}

		[Fact]
		public void OnKeyPressBrancheUnePostBack()
		{
			TextBox saisie = new TextBox();
			Button bouton = new Button();
			bouton.ID = "Valider";
			global::WebBase.WebBase.OnKeyPress(saisie, bouton, 13);
			// The key code 13 and the button ID Valider are both inlined into the handler text.
			Assert.Equal("javascript:if( event.keyCode == 13 ) __doPostBack( 'Valider','' )", saisie.Attributes["onKeyPress"]);

			TextBox seule = new TextBox();
			// With no button, no onKeyPress attribute is written.
			global::WebBase.WebBase.OnKeyPress(seule, null, 13);
			Assert.Null(seule.Attributes["onKeyPress"]);
		}

		private class PageTelechargement : Page
		{
			public string Fichier;

			/// <summary>
			/// The download runs inside OnLoad so that it happens during the page life cycle
			/// started by ProcessRequest.
			/// </summary>
			protected override void OnLoad(System.EventArgs e)
			{
				global::WebBase.WebBase.TelechargementBox(this, Fichier, "tarif.txt");
			}
		}

		/// <summary>Requete HTTP minimale : garde les en-tetes et le corps de la reponse.</summary>
		private class RequeteTest : HttpWorkerRequest
		{
			public string EnTetes = "";
			public MemoryStream Corps = new MemoryStream();

			public override void EndOfRequest() { }
			public override void FlushResponse(bool finalFlush) { }
			public override string GetHttpVerbName() { return "GET"; }
			public override string GetHttpVersion() { return "HTTP/1.1"; }
			public override string GetLocalAddress() { return "127.0.0.1"; }
			public override int GetLocalPort() { return 80; }
			public override string GetQueryString() { return ""; }
			public override string GetRawUrl() { return "/page.aspx"; }
			public override string GetRemoteAddress() { return "127.0.0.1"; }
			public override int GetRemotePort() { return 0; }
			public override string GetUriPath() { return "/page.aspx"; }
			/// <summary>
			/// Known headers arrive as an index, which GetKnownResponseHeaderName turns back into a
			/// name; each header is appended as a text line for substring checks.
			/// </summary>
			public override void SendKnownResponseHeader(int index, string value) { EnTetes += GetKnownResponseHeaderName(index) + ": " + value + "\n"; }
			public override void SendUnknownResponseHeader(string name, string value) { EnTetes += name + ": " + value + "\n"; }
			/// <summary>
			/// A negative length means the rest of the file from offset; for the 18-byte test file,
			/// offset 0 and length -1 write all 18 bytes.
			/// </summary>
			public override void SendResponseFromFile(string filename, long offset, long length) { byte[] contenu = File.ReadAllBytes(filename); Corps.Write(contenu, (int)offset, length < 0 ? contenu.Length - (int)offset : (int)length); }
			public override void SendResponseFromFile(System.IntPtr handle, long offset, long length) { }
			public override void SendResponseFromMemory(byte[] data, int length) { Corps.Write(data, 0, length); }
			public override void SendStatus(int statusCode, string statusDescription) { }
		}

		[Fact]
		public void TelechargementBoxEnvoieLeFichierEnPieceJointe()
		{
			PageTelechargement page = new PageTelechargement();
			page.Fichier = Path.GetTempFileName();
			File.WriteAllText(page.Fichier, "contenu du fichier");
			RequeteTest requete = new RequeteTest();
			HttpContext contexte = new HttpContext(requete);
			try
			{
				page.ProcessRequest(contexte);
			}
			catch (System.Threading.ThreadAbortException)
			{
				// ResetAbort cancels a thread abort raised during the request so the test
				// continues to its assertions.
				System.Threading.Thread.ResetAbort();
			}
			// comme l'hote en fin de requete
			contexte.Response.Flush();
			Assert.Contains("Content-Disposition: attachment; filename=tarif.txt", requete.EnTetes);
			Assert.Contains("application/octet-stream", requete.EnTetes);
			Assert.Contains("contenu du fichier", System.Text.Encoding.UTF8.GetString(requete.Corps.ToArray()));
		}
	}
}
