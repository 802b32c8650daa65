using System;
using System.Windows.Forms;

namespace EVRILIX.Windows.Dialogs
{
	/// <summary>
	/// Static entry point for a modal multi-field input form; the public constructor holds no
	/// state.
	/// </summary>
	public class MultiInputBox
	{
		public MultiInputBox()
		{
		}

		/// <summary>
		/// Shows a modal form that takes in a dynamic number of user
		/// arguments and return them as referenced parameters
		/// </summary>
		/// <param name="caption">The caption shown on the form's caption bar</param>
		/// <param name="captions">Array of captions that will be shown as inputs</param>
		/// <param name="values">Array of values that are provided as referenced parameters and initial values of the text boxes</param>
		/// <returns>A DialogResult of the status of the form</returns>
		public static DialogResult Show(string caption, string[] captions, ref object[] values)
		{
			// A new bool array is all false, so this overload marks no field as required.
			bool[] requiredValues = new bool[captions.Length];

			return MultiInputBox.Show(caption, captions, ref values, requiredValues);
		}

		/// <summary>
		/// Shows a modal form that takes in a dynamic number of user
		/// arguments and return them as referenced parameters
		/// </summary>
		/// <param name="caption">The caption shown on the form's caption bar</param>
		/// <param name="captions">Array of captions that will be shown as inputs</param>
		/// <param name="values">Array of values that are provided as referenced parameters and initial values of the text boxes</param>
		/// <param name="requiredField">Array of booleans that mark the required fields</param>
		/// <returns>A DialogResult of the status of the form</returns>
		public static DialogResult Show(string caption, string[] captions, ref object[] values,bool[] requiredField)
		{
			// Both length checks run before any form is created; a null array throws here on
			// Length.
			if(captions.Length != values.Length)
				throw new Exception("[captions] and [values] must have same length!");

			if(captions.Length != requiredField.Length )
				throw new Exception("[captions] and [requiredField] must have same length!");

			//create the form
			MultiInputBoxForm inputBox = new MultiInputBoxForm();
			
			//setup the form
			inputBox.Caption = caption;
			// Fill runs last, once caption, captions, values and required flags are all assigned.
			inputBox.Captions = captions;			
			inputBox.Values = values;		
			inputBox.RequiredField = requiredField;
			inputBox.Fill();
			
			//show the form and return the dialog results
			DialogResult result = inputBox.ShowDialog();
			inputBox.Dispose();
			return result;
		}
	}
}
