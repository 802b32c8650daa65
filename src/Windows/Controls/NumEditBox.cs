using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace EVRILIX.Windows.Controls
{
	/// <summary>
	/// Derived from a standard TextBox this control allows the input of certain numerical types
	/// </summary>
	[DefaultProperty("NumericValue"), DefaultEvent("NumericValueChanged"),
	ToolboxBitmap(typeof(System.Windows.Forms.TextBox))]
	public class NumEditBox : System.Windows.Forms.TextBox
	{
		private NumEditType inputType;

		/// <summary>
		/// New boxes accept integers until InputType is changed.
		/// </summary>
		public NumEditBox()
		{
			this.InputType = NumEditType.Integer;
			// An empty context menu replaces the standard one, so paste is reachable only through
			// the keys checked in ProcessCmdKey.
			this.ContextMenu = new ContextMenu();
		}

		[Category("Behavior"),Description("Sets the numeric type allowed")]
		public NumEditType InputType 
		{
			get 
			{
				return inputType;
			}
			set 
			{
				inputType = value;
			}    
		}

		/// <summary>
		/// Overriden public property to ensure only valid data is stored into the Text variable
		/// </summary>
		public override string Text 
		{
			get 
			{
				return base.Text;
			}
			set
			{
				// Invalid assignments are silently dropped and the old text stays; a lone "-" is
				// accepted here.
				if (this.IsValid(value,true))
				{
					base.Text = value;
				}
			}
		}

		/// <summary>
		/// Determines whether the string matches one of the allowables
		/// </summary>
		/// <param name="val">This is the value to evaluate for validity</param>
		/// <returns>A boolean representing the valididty of the string</returns>
		private bool IsValid(string val, bool user) 
		{
			// A null text, as data binding sets to clear the box, counts as empty.
			if(val == null || val.Equals("") || val.Equals(string.Empty)) 
				return true;
			// A lone minus is allowed while typing so a negative number can be started; OnLeave
			// passes false, so it is cleared there.
			if(user && val.Equals("-"))
				return true;
			// decimal.Parse accepts a trailing sign, so "5-" would otherwise pass for Decimal and
			// Currency.
			if (val.Length>1 && val.EndsWith("-"))
				return false;

			// Validity means the matching Parse succeeds under the current culture; overflow, such
			// as "256" for Byte, throws and is rejected.
			try	
			{
				switch (inputType) 
				{
					case NumEditType.Currency:
						decimal.Parse(val);
						break;   
					case NumEditType.Single:
						float.Parse(val);    
						break;    
					case NumEditType.Double:
						double.Parse(val);    
						break;    
					case NumEditType.Decimal:
						decimal.Parse(val);    
						break;    
					case NumEditType.Byte:
						byte.Parse(val);    
						break;    
					case NumEditType.SignedByte:
						sbyte.Parse(val);    
						break;    
					case NumEditType.SmallInteger:
						short.Parse(val);    
						break;    
					case NumEditType.Integer:
						int.Parse(val);    
						break;   
					case NumEditType.LargeInteger:
						long.Parse(val);    
						break;    
					default:  
						throw new System.ApplicationException();																																 
				}
				return true;
			}
			catch 
			{
				return false;
			}
		}    

		/// <summary>
		/// Used to intercept cut pastes to check for validity using the default private validity checker
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="keyData"></param>
		/// <returns>The boolean result from the base method processcmdkey></returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Ctrl+V and Shift+Insert: the text that would result from replacing the selection is
			// checked, and returning true swallows the key.
			if (keyData==(Keys.V | Keys.Control) || keyData == (Keys.Insert | Keys.Shift)) 
			{
				IDataObject dat = Clipboard.GetDataObject();
				string newText = this.Text.Substring(0, this.SelectionStart) + ((string) dat?.GetData(DataFormats.Text)) + this.Text.Substring(this.SelectionStart + this.SelectionLength);
				if (!this.IsValid(newText, true)) 
				{
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Intercepts the oncontrol lose focus so you must specify a valid entry there
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLeave(EventArgs e)
		{
			// Text still invalid on leave, such as a lone "-", is cleared; any text equal to zero,
			// such as "-0" or "0.00", becomes "0".
			if (this.Text!="" && !IsValid(this.Text, false)) 
				this.Text = "";
			else if(this.Text != "" && double.Parse(this.Text) == 0)
				this.Text = "0";
			base.OnLeave(e);
		}

		/// <summary>
		/// Method to intercept user keys before they are sent to the textbox
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			char key = e.KeyChar;
			// Control characters such as Backspace pass through unchecked.
			if(!Char.IsControl(key))
			{
				// Parse tolerates surrounding whitespace, so a space must be refused explicitly.
				if(key.ToString() ==  " ")
				{
					e.Handled = true;
					return;
				}
				string newText = this.Text.Substring(0, this.SelectionStart) + key.ToString() + this.Text.Substring(this.SelectionStart + this.SelectionLength);
				if (!this.IsValid(newText, true)) 
				{
					e.Handled = true;
				}
			}
			base.OnKeyPress(e);
		}

		/// <summary>
		/// Public function to trap for empty strings before parsing
		/// </summary>
		/// <returns>This is the value parsed into the correct target type</returns>
		public object GetValue()
		{
			// Callers get null both for empty text and for text that fails to parse.
			if(this.Text == "")
				return null;
			else
			{
				try
				{
					switch (inputType) 
					{
						case NumEditType.Currency:
							return decimal.Parse(this.Text);   
						case NumEditType.Single:
							return float.Parse(this.Text);    
						case NumEditType.Double:
							return double.Parse(this.Text);    
						case NumEditType.Decimal:
							return decimal.Parse(this.Text);    
						case NumEditType.Byte:
							return byte.Parse(this.Text);    
						case NumEditType.SignedByte:
							return sbyte.Parse(this.Text);    
						case NumEditType.SmallInteger:
							return short.Parse(this.Text);    
						case NumEditType.Integer:
							return int.Parse(this.Text);    
						case NumEditType.LargeInteger:
							return long.Parse(this.Text);    
						default:
							return null;
					}
				}
				catch 
				{
					return null;
				}
			}
		}
		
		/// <summary>
		/// Helper method to cast the current type to a NumEditType value
		/// </summary>
		/// <param name="type">The type to reference for the NumEditType</param>
		/// <returns></returns>
		public static NumEditType GetNumEditType(System.Type type)
		{
			// Matched by full type name; unsigned types map to the signed type of the same width.
			// The "System.Enum" case matches only typeof(Enum), so concrete enum types fall to
			// Double.
			switch (type.ToString()) 
			{				
				case "System.Int16": 						
					return NumEditType.SmallInteger;
				case "System.Int32": 						
					return NumEditType.Integer;
				case "System.Int64": 						
					return NumEditType.LargeInteger;  
				case "System.SByte": 						
					return NumEditType.SignedByte;
				case "System.UInt16": 						
					return NumEditType.SmallInteger;  
				case "System.UInt32": 						
					return NumEditType.Integer;
				case "System.UInt64": 						
					return NumEditType.LargeInteger;
				case "System.Byte": 						
					return NumEditType.Byte;     
				case "System.Boolean": 						
					return NumEditType.Byte;     
				case "System.Char": 						
					return NumEditType.Byte; 
				case "System.String": 						
					return NumEditType.Byte; 
				case "System.Decimal": 						
					return NumEditType.Decimal; 
				case "System.Double": 						
					return NumEditType.Double;     
				case "System.Single": 						
					return NumEditType.Single; 
				case "System.Enum": 						
					return NumEditType.Integer;
				case "System.DateTime": 						
					return NumEditType.Double;
				default: 
					return NumEditType.Double;     
			}		
		}
	}
}
