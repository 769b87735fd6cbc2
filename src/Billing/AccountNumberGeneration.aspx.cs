/*
 * Declares the server controls of a Web Forms page derived from the Welririx Page base: an account
 * type drop-down, an increment method container, a characters edit box, five numbered segment
 * groups, a navigation bar and save, spacer and cancel buttons. It holds no logic of its own.
 * OnInit wires the Load event to an empty Page_Load handler and then runs the base initialisation.
 */
using System;
using System.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Billing
{
	public class AccountNumberGeneration : Welririx.UI.Web.Controls.Page
	{

		private void Page_Load(object sender, System.EventArgs e)
		{
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the Load handler is attached during
        /// Init, ahead of the Load event that then invokes Page_Load on every request.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// ASP.NET binds each protected field to the markup control whose ID matches its name; a
        /// field with no matching ID stays null.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected Welririx.UI.Web.Controls.GroupArea gaAccountNumberGeneration;
        protected Welririx.UI.Web.Controls.DropDownBox ddbAccountType;
        protected Welririx.UI.Web.Controls.UserControlContainer uccIncrementMethod;
        protected Welririx.UI.Web.Controls.EditBox ebCharacters;
        #region Segment Controls
        /// <summary>
        /// Five segment slots, numbered 1 to 5, each pair a GroupArea with a left container and a
        /// segment container.
        /// </summary>
        protected Welririx.UI.Web.Controls.GroupArea gaSegmentType1;
        protected Welririx.UI.Web.Controls.UserControlContainer uccLeftSegment1;
        protected Welririx.UI.Web.Controls.UserControlContainer uccSegment1;

        protected Welririx.UI.Web.Controls.GroupArea gaSegmentType2;
        protected Welririx.UI.Web.Controls.UserControlContainer uccLeftSegment2;
        protected Welririx.UI.Web.Controls.UserControlContainer uccSegment2;

        protected Welririx.UI.Web.Controls.GroupArea gaSegmentType3;
        protected Welririx.UI.Web.Controls.UserControlContainer uccLeftSegment3;
        protected Welririx.UI.Web.Controls.UserControlContainer uccSegment3;

        protected Welririx.UI.Web.Controls.GroupArea gaSegmentType4;
        protected Welririx.UI.Web.Controls.UserControlContainer uccLeftSegment4;
        protected Welririx.UI.Web.Controls.UserControlContainer uccSegment4;

        protected Welririx.UI.Web.Controls.GroupArea gaSegmentType5;
        protected Welririx.UI.Web.Controls.UserControlContainer uccLeftSegment5;
        protected Welririx.UI.Web.Controls.UserControlContainer uccSegment5;
        #endregion        
        protected Welririx.UI.Web.Controls.NavigationBar NavBar;
        protected Welririx.UI.Web.Controls.Button btnSave;
        protected Welririx.UI.Web.Controls.Button btnSpacer;
        protected Welririx.UI.Web.Controls.Button btnCancel;
    }
}
