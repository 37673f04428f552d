using System;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
	/// <summary>
	/// Summary description for NumericTextBox.
	/// </summary>
	public class NumericTextBox : TextBox
	{
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Typed input passes only for digits and control keys such as Backspace.
			e.Handled = !(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar));
			base.OnKeyPress (e);
		}
		
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Ctrl+V is swallowed. Text arriving another way still goes through the OnTextChanged
			// check below.
			if (keyData == (Keys.V | Keys.Control)) return true;
			return base.ProcessCmdKey (ref msg, keyData);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged (e);
			// Empty text is always accepted. Any other text that fails CommonUtils.CheckForNumeric
			// reverts to the last accepted value.
			if ( !CommonUtils.CheckForNumeric( this.Text ) && !string.IsNullOrEmpty( this.Text ) )
			{
				this.Text = currentState;
			}				
			currentState = this.Text;
		}

		private string currentState = string.Empty;
	}
}
