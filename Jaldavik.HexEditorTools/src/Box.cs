/*
 * Static helpers that show modal Windows Forms message boxes for errors, information and the save
 * question; the string overloads pass the text through String.Format with the given arguments, so
 * literal braces in the text must be doubled.
 */
using System;
using System.Windows.Forms;


namespace Jaldavik.HexEditorTools
{
	public class Box
	{
		public static void ErrorBox(Exception e)
		{
			string strError;
			// A missing file shows its FileName rather than the message, access denial puts a
			// prefix before the message, and any other exception shows its message as it is.
			if(e is System.IO.FileNotFoundException) {
				strError = String.Format("Datei existiert nicht:\r\n\r\n{0}", ((System.IO.FileNotFoundException)e).FileName);
			} else if(e is UnauthorizedAccessException) {
				strError = String.Format("Datei ist bereits im Zugriff oder Sie haben keine Berechtigung, die Datei zu öffnen:\r\n\r\n{0}", e.Message);
			} else {
				strError = e.Message;
			}
			MessageBox.Show(strError, "TITLE_EROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		
		public static void ErrorBox(string s, params object[] pars)
		{
			string title="TITLE_EDITOR";
			MessageBox.Show(String.Format(s, pars), title, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		
		public static void InfoBox(string s, params object[] pars)
		{
			string title="TITLE_EDITOR";
			MessageBox.Show(String.Format(s, pars), title, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		
		
		public static DialogResult AskSaveQuestion(string file)
		{
			string text = "Sollen die Änderungen gespeichert werden?";
			string title = "TITLE_EDITOR";
			// Returns Yes, No or Cancel as chosen in the box.
			return MessageBox.Show(text, title, MessageBoxButtons.YesNoCancel);
		}
	}
}
