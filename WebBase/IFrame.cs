/*
 * Renders an HTML iframe as an ASP.NET web control and supplies the designer that draws it in the
 * visual editor. IFrame keeps the source URL, alignment, spacing and scroll mode in fields set
 * through its properties. When the control renders, AddAttributesToRender turns those fields into
 * src, align, scrolling, vspace and hspace attributes on the iframe tag chosen in the constructor.
 * IFrameDesigner accepts only IFrame components and shows the base designer HTML, or a placeholder
 * when that fails or comes back empty.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Web.UI.Design;

namespace WebBase
{
	/// <summary>
	/// Declaration enumeration IFrameScroll
	/// </summary>
	public enum IFrameScroll  {Yes,No,Auto,NotSet};


	/// <summary>
	/// The Designer attribute ties the control to IFrameDesigner below, and ToolboxData is the
	/// markup inserted when the control is dropped from the toolbox.
	/// </summary>
	[Designer(typeof(IFrameDesigner))]
	[DefaultProperty("Name"), ToolboxData("<{0}:IFrame runat=server></{0}:IFrame>")]
	public class IFrame : WebControl
	{
		private string navigateURL;
		private IFrameScroll scroll=IFrameScroll.Auto;
		private System.Web.UI.WebControls.ImageAlign imageAlign;
		private int vSpace;
		private int hSpace;

		[Category("Appearance"),Bindable(true),DefaultValue(""),Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string NavigateURL
		{
			get { return navigateURL; }
			set { navigateURL = value; }
		}

		[Category("Layout"),Bindable(true),DefaultValue(System.Web.UI.WebControls.ImageAlign.NotSet)]
		public System.Web.UI.WebControls.ImageAlign ImageAlign
		{
			get{return imageAlign;}
			set{imageAlign=value;}
		}

		[Category("Appearance"),Bindable(true),DefaultValue(0)]
		public int VSpace
		{
			get{return vSpace;}
			set{vSpace=value;}
		}

		[Category("Appearance"),Bindable(true),DefaultValue(0)]
		public int HSpace
		{
			get{return hSpace;}
			set{hSpace=value;}
		}

		[Category("Appearance"),Bindable(true),DefaultValue(IFrameScroll.Auto)]
		public IFrameScroll Scroll
		{
			get { return scroll; }
			set { scroll = value; }
		}

		/// <summary>
		/// Passing HtmlTextWriterTag.Iframe makes the base WebControl write iframe open and close
		/// tags, and the default size is 400 by 200 pixels.
		/// </summary>
		public IFrame() : base(HtmlTextWriterTag.Iframe)
		{
			// The URL starts as an empty string because AddAttributesToRender reads
			// NavigateURL.Length.
			navigateURL="";
			scroll=IFrameScroll.Auto;
			imageAlign=System.Web.UI.WebControls.ImageAlign.NotSet;
			vSpace=0;
			hSpace=0;
			Width=new Unit(400);
			Height=new Unit(200);
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			// The base call adds the common attributes such as id, class and style, including
			// Width and Height, before the iframe-specific ones.
			base.AddAttributesToRender(writer);
			// With an empty URL no src attribute is written.
			if (NavigateURL.Length > 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Src, NavigateURL);
			}
			// NotSet writes no align attribute, and every other value maps to its lowercase HTML
			// name, for example AbsMiddle gives align="absmiddle".
			if (ImageAlign != System.Web.UI.WebControls.ImageAlign.NotSet)
			{
				string alignment = "";

				switch (ImageAlign)
				{
					case System.Web.UI.WebControls.ImageAlign.Left:
						alignment = "left";
						break;
					case System.Web.UI.WebControls.ImageAlign.Right:
						alignment = "right";
						break;
					case System.Web.UI.WebControls.ImageAlign.Baseline:
						alignment = "baseline";
						break;
					case System.Web.UI.WebControls.ImageAlign.Top:
						alignment = "top";
						break;
					case System.Web.UI.WebControls.ImageAlign.Middle:
						alignment = "middle";
						break;
					case System.Web.UI.WebControls.ImageAlign.Bottom:
						alignment = "bottom";
						break;
					case System.Web.UI.WebControls.ImageAlign.AbsBottom:
						alignment = "absbottom";
						break;
					case System.Web.UI.WebControls.ImageAlign.AbsMiddle:
						alignment = "absmiddle";
						break;
					case System.Web.UI.WebControls.ImageAlign.TextTop:
						alignment = "texttop";
						break;
					default:
						alignment = "texttop";
						break;
				}
				writer.AddAttribute(HtmlTextWriterAttribute.Align, alignment);
			}
			// NotSet leaves out the scrolling attribute so the browser's own default applies,
			// while the default Auto writes scrolling="auto".
			if (Scroll != IFrameScroll.NotSet)
			{
				string scrollvar = "";
	
				switch (Scroll)
				{
					case IFrameScroll.Auto:
						scrollvar = "auto";
						break;
					case IFrameScroll.Yes:
						scrollvar = "yes";
						break;
					case IFrameScroll.No:
						scrollvar = "no";
						break;
					default:
						scrollvar = "auto";
						break;
				}
				writer.AddAttribute("scrolling",scrollvar);
			}
			// Both spacing attributes are written on every render, so a zero value still gives
			// vspace="0".
			writer.AddAttribute("vspace",VSpace.ToString());
			writer.AddAttribute("hspace",HSpace.ToString());
		}
		/// <summary>
		/// The base Render writes the begin tag with the attributes added above, then the contents
		/// and the end tag.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{	
			base.Render(output);
		}
	

	}

	
	public class IFrameDesigner : ControlDesigner
	{

		
		public override void Initialize(IComponent component)
		{
			// Any component that is not an IFrame is rejected before the base designer is set up.
			if (!(component is IFrame))
				throw new InvalidOperationException(String.Format("{0} only supports controls derived from Sample.Controls.IFrame", GetType().FullName));
			
			base.Initialize(component);
		}

		/// <summary>
		/// Derived classes can override this to generate their design-time (e.g. WYSIWYG) 
		/// markup.
		/// </summary>
		/// <remarks>
		/// You should catch any exceptions here and call GetErrorDesignTimeHtml to generate
		/// an appropriate error message.  (If any exceptions do happen, the default 
		/// ControlDesigner implementation will call this method to get more information.)
		/// </remarks>
		/// <returns>The HTML that will be displayed at design-time for this control.</returns>
		public override String GetDesignTimeHtml()
		{
			String designTimeHtml = null;
			
			try
			{
				designTimeHtml = base.GetDesignTimeHtml();
			}
			catch (Exception e)
			{				
				// When the base throws, the exception message becomes the placeholder text.
				designTimeHtml = GetErrorDesignTimeHtml(e);
			}

			// A null or empty result from the base falls back to the "no src" placeholder.
			if ((designTimeHtml == null) || (designTimeHtml.Length == 0))
			{
				designTimeHtml = GetEmptyDesignTimeHtml();
			}

			return designTimeHtml;
		}
		
		/// <summary>
		/// Derived classes can override this to supply something other than what the base CD
		/// class returns
		/// </summary>
		/// <returns>String that should be returned</returns>
		protected override String GetErrorDesignTimeHtml( Exception e )
		{			
			// The message is shown inside the standard designer placeholder box, for example
			// "Error: " followed by the exception text.
			return CreatePlaceHolderDesignTimeHtml("Error: " + e.Message);					
		}
		
		protected override String GetEmptyDesignTimeHtml()
		{			
			return CreatePlaceHolderDesignTimeHtml("no src");
		}
	}
}
