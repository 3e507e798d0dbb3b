/*
 * Collects an OU path in a button editor whose button opens an OuBrowseForm, and keeps OK enabled
 * only while the editor holds text. SelectedOu always reads back what the editor currently shows.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace ObtaTia.UserLockLibrary.Forms
{
	/// <summary>
	///     Dialog that allows the user to enter an OU path
	/// </summary>
	public partial class OuForm : DocumentLibrary.Forms.DialogFormBase
	{
		private string _SelectedOu = string.Empty;

		public OuForm()
		{
			InitializeComponent();
		}

		public OuForm(string selectedOu)
			: this()
		{
			SelectedOu = selectedOu;
		}

		public string SelectedOu
		{
			get
			{
				// This re-reads the editor on every get, so text that was typed or browsed wins
				// over any value set earlier.
				_SelectedOu = buttonEditOu.Text;
				return _SelectedOu;
			}
			set
			{
				_SelectedOu = value;
				// Null or empty input is stored in the field but leaves the editor's text
				// unchanged.
				if ( !string.IsNullOrEmpty( _SelectedOu ) )
				{
					buttonEditOu.Text = _SelectedOu;
				}
			}
		}

		private void OuRestrictionForm_Load( object sender, EventArgs e )
		{
			UpdateButtons();
		}

		private void buttonEditOu_Properties_ButtonPressed( object sender, ButtonPressedEventArgs e )
		{
			var f = new OuBrowseForm();
			// The browser is seeded only when there is text, and the editor changes only if the
			// browser returns OK.
			if ( !string.IsNullOrEmpty( buttonEditOu.Text ) )
			{
				f.SelectedOu = buttonEditOu.Text;
			}
			if ( f.ShowDialog( this ) == DialogResult.OK )
			{
				buttonEditOu.Text = f.SelectedOu;
			}
		}

		private void buttonEditOu_TextChanged( object sender, EventArgs e )
		{
			UpdateButtons();
		}

		private void UpdateButtons()
		{
			simpleButtonOk.Enabled = !string.IsNullOrEmpty( buttonEditOu.Text );
		}
	}
}
