using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Properties;

namespace MivaTro.Enterprise.Infrastructure.UserInterface {
	using Resources = MivaTro.Enterprise.Infrastructure.Properties.Resources;
	/// <summary>
	/// Text box that removes characters not allowed in a path as they are typed and shows a balloon
	/// tip when it does.
	/// </summary>
	public class ValidPathTextBox : TextBox {
		readonly IList<char> _invalidPathChars;
		readonly ToolTip _tip;

		public ValidPathTextBox() {
			TextChanged += TextBoxTextChanged;
			Validating += TextBoxValidating;
			_invalidPathChars = Path.GetInvalidPathChars().ToList();
			// Wildcards and colons are also rejected; a colon is kept only as the drive separator.
			_invalidPathChars.Add(':');
			_invalidPathChars.Add('*');
			_invalidPathChars.Add('?');

			//Normally you don't have to set up the ToolTip in code, 
			//but if you have it as container=null it won't be initialized in the Designer.cs file
			_tip = new ToolTip() {
				ToolTipTitle = Resources.InvalidCharactersEnteredToolTipTitle,
				UseFading = true,
				UseAnimation = true,
				IsBalloon = true,
				ShowAlways = true,
				AutoPopDelay = 8000,
				InitialDelay = 200,
				ReshowDelay = 200,
				ToolTipIcon = ToolTipIcon.Info
			};
		}

		void TextBoxValidating(object sender, CancelEventArgs e) {
			_tip.Hide(this);
		}

		void TextBoxTextChanged(object sender, EventArgs e) {
			string text = Text;
			bool textChanged = false;
			int curSelectionStart = SelectionStart;
			for(int idx = 0; idx < text.Length; idx++) {
				char c = text[idx];
				if(!_invalidPathChars.Contains(c)) continue;
				// A colon directly after a leading letter is kept so that drive paths like c:\ can
				// be entered.
				if(c == ':' && idx == 1 && ValidDriverLetter(text[0])) continue; 
				// The text box works wth range paths, so it is possible to enter c:\...
				text = text.Remove(idx, 1);
				idx--; //We want to check the same position once again, because after deletion the next symbol replaces it and we would miss it
				textChanged = true;
			}
			_tip.Hide(this);
			if(!textChanged) return;
			Text = text;
			// One character was removed, so the caret moves back one place to stay where the user
			// was typing; it never goes below zero.
			SelectionStart = curSelectionStart == 0 ? curSelectionStart : curSelectionStart - 1;
			// Setting Text above raises this handler again; that second pass finds nothing to
			// remove and returns before showing the tip.
			_tip.Show(Resources.InvalidCharactersEnteredToolTipMessage, this, Width - 25, -75);
		}

		bool ValidDriverLetter(char c) {
			return (c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z');
		}
	}
}
