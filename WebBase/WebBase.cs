using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace WebBase
{
	public class WebBase
	{
		public WebBase()
		{
		}


		//	fonction pour donner de focus lors du chargement de la page

		public static void SetFocus( Control control )
		{
			// Begin building the block of script
			StringBuilder		ssb = new StringBuilder();

			ssb.Append( "\r\n<script language='JavaScript'>\r\n" );
			ssb.Append( "<!--\r\n" );
			ssb.Append( "function SetFocus()\r\n" );
			ssb.Append( "{\r\n" );
			ssb.Append( "\tdocument." );

			// get the client id of the form
			Control myParent = control.Parent;

			// Starts at the parent and climbs until an HtmlForm is found; the control must sit
			// inside a form, or this ends in a NullReferenceException.
			do
			{
				if( myParent is HtmlForm )
					break;
				myParent = myParent.Parent;
			}
			while( true );
			
			// append the client id of the form to the script
			ssb.Append( myParent.ClientID );
			ssb.Append( "['" );
			// append the unique name (with prepended form names) of the control
			ssb.Append( control.UniqueID );
			ssb.Append( "'].focus();\r\n" );
			ssb.Append( "}\r\n" );	
			// Register the function to be fired when the body is loaded
			ssb.Append( "window.onload = SetFocus;\r\n" );
			ssb.Append( "// -->\r\n" );
			ssb.Append( "</script>" );
			// The key "SetFocus" is registered once per page, so if this is called again for
			// another control on the same page, the later script is ignored and the first control
			// keeps the focus.
			control.Page.RegisterClientScriptBlock( "SetFocus", ssb.ToString() );
		}


		//= On Key press ==============================================
		
		public static void OnKeyPress( WebControl parFocusedControl,
									WebControl parClickControl,
									short parKeyCode )
		{
			if( parFocusedControl != null &&
				parClickControl != null )
			{
				//	on Key press du WebControle
				StringBuilder	ssb = new StringBuilder();
	
				ssb.Append( "javascript:if( event.keyCode == ");
				ssb.Append( parKeyCode.ToString() );
				// Posting back with the click control's UniqueID makes the server raise that
				// control's event, as if it were clicked.
				ssb.Append( " ) __doPostBack( '" );
				ssb.Append( parClickControl.UniqueID );
				ssb.Append( "','' )" );
				parFocusedControl.Attributes.Add( "onKeyPress", ssb.ToString() );
			}
		}

		public static void TelechargementBox(System.Web.UI.Page page,string nomFichierPhysique,string nomFichierUtilisateur)
		{
			if(nomFichierPhysique!=String.Empty)
			{
				page.Response.ContentType="application/octet-stream";
				page.Response.AppendHeader("Content-Disposition", "attachment; filename="+nomFichierUtilisateur);
				page.Response.WriteFile(nomFichierPhysique);
				// Ends the response so no page markup is appended after the file bytes.
				page.Response.End();
			}
		}

	}
}
