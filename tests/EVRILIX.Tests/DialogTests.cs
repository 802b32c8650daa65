/*
 * Drives the modal dialogs from test code. Each test first passes UI.OnDialog a callback for a
 * named form, then makes the blocking Show call. The callback reads and sets controls and presses
 * a button, and the test checks Show's result together with what the callback recorded. Nested
 * registrations inside a callback handle a dialog that is opened from within another. The tests
 * cover the message box's buttons, results and keys, the multi-input box's validation and
 * write-back, and the font dialog's returned or kept font and color.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVRILIX.Windows.Dialogs;
using Xunit;

namespace EVRILIX.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// ProcessDialogKey is non-public on Form, so reflection is used to send Enter or Escape
        /// through the form's own key handling.
        /// </summary>
        static void PressKey(Form form, Keys key)
        {
            typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { key });
        }

        /// <summary>
        /// Each case gives the button pressed, the result expected from it and how many of the
        /// three buttons are visible. For example, YesNoCancel shows all three, and btn1 gives
        /// Cancel.
        /// </summary>
        [Theory]
        [InlineData(MessageBoxButtons.OK, "btn2", DialogResult.OK, 1)]
        [InlineData(MessageBoxButtons.OKCancel, "btn2", DialogResult.Cancel, 2)]
        [InlineData(MessageBoxButtons.YesNo, "btn2", DialogResult.No, 2)]
        [InlineData(MessageBoxButtons.YesNoCancel, "btn1", DialogResult.Cancel, 3)]
        [InlineData(MessageBoxButtons.RetryCancel, "btn3", DialogResult.Retry, 2)]
        [InlineData(MessageBoxButtons.AbortRetryIgnore, "btn1", DialogResult.Ignore, 3)]
        public void MessageBoxReturnsTheResultOfThePressedButton(MessageBoxButtons buttons, string pressed, DialogResult expected, int shown)
        {
            int visible = 0;
            bool hasIcon = false;
            string text = null;
            UI.OnDialog("frmMessageBox", form =>
            {
                // Reads the visible buttons, the icon and the text before the click.
                visible = new[] { "btn1", "btn2", "btn3" }.Count(n => UI.Get<Button>(form, n).Visible);
                hasIcon = UI.Get<PictureBox>(form, "picIcon").Image != null;
                text = UI.Get<Label>(form, "lblText").Text;
                UI.Click(form, pressed);
            });

            // The Question icon is passed, so picIcon is expected to hold an image.
            DialogResult result = MessageBoxFarsi.Show("پيام", "عنوان", buttons, MessageBoxIcon.Question);

            Assert.Equal(expected, result);
            Assert.Equal(shown, visible);
            Assert.True(hasIcon);
            Assert.Equal("پيام", text);
        }

        /// <summary>
        /// Enter gives the default button's answer and Escape gives the cancelling one. With OK
        /// alone, Escape gives OK. With YesNo, a Button3 default gives Yes.
        /// </summary>
        [Theory]
        [InlineData(MessageBoxButtons.OK, Keys.Enter, MessageBoxDefaultButton.Button1, DialogResult.OK)]
        [InlineData(MessageBoxButtons.OK, Keys.Escape, MessageBoxDefaultButton.Button1, DialogResult.OK)]
        [InlineData(MessageBoxButtons.YesNoCancel, Keys.Enter, MessageBoxDefaultButton.Button1, DialogResult.Yes)]
        [InlineData(MessageBoxButtons.YesNoCancel, Keys.Escape, MessageBoxDefaultButton.Button1, DialogResult.Cancel)]
        [InlineData(MessageBoxButtons.YesNoCancel, Keys.Enter, MessageBoxDefaultButton.Button2, DialogResult.No)]
        [InlineData(MessageBoxButtons.AbortRetryIgnore, Keys.Enter, MessageBoxDefaultButton.Button3, DialogResult.Ignore)]
        [InlineData(MessageBoxButtons.YesNo, Keys.Enter, MessageBoxDefaultButton.Button3, DialogResult.Yes)]
        public void EnterAndEscapeAnswerAsTheCommentsSay(MessageBoxButtons buttons, Keys key, MessageBoxDefaultButton defaultButton, DialogResult expected)
        {
            UI.OnDialog("frmMessageBox", form => PressKey(form, key));

            Assert.Equal(expected, MessageBoxFarsi.Show("متن", "", buttons, MessageBoxIcon.None, defaultButton));
        }

        [Fact]
        public void EscapeDoesNothingForYesNo()
        {
            // YesNo has no cancelling answer, so Escape is expected to leave the form open with no
            // result. Clicking btn3 then answers Yes.
            bool stillOpen = false;
            UI.OnDialog("frmMessageBox", form =>
            {
                PressKey(form, Keys.Escape);
                stillOpen = form.Visible && form.DialogResult == DialogResult.None;
                UI.Click(form, "btn3");
            });

            Assert.Equal(DialogResult.Yes, MessageBoxFarsi.Show("متن", "", MessageBoxButtons.YesNo));
            Assert.True(stillOpen);
        }

        /// <summary>
        /// The one-argument Show returns an empty string instead of a DialogResult. It sets the
        /// caption to a single space and shows no icon.
        /// </summary>
        [Fact]
        public void StringOverloadsShowTheTextAndReturnEmpty()
        {
            string caption = null;
            bool hasIcon = true;
            UI.OnDialog("frmMessageBox", form =>
            {
                caption = form.Text;
                hasIcon = UI.Get<PictureBox>(form, "picIcon").Image != null;
                UI.Click(form, "btn2");
            });

            Assert.Equal("", MessageBoxFarsi.Show("متن"));
            Assert.Equal(" ", caption);
            Assert.False(hasIcon);
        }

        [Fact]
        public void MultiInputBoxWritesTheEditedValuesIntoTheCallersArray()
        {
            // Values are shown as text, so null gives an empty box and 7 gives "7". After OK, each
            // slot holds the box's string, so the int comes back as "7".
            object[] values = { "علي", null, 7 };
            string[] shown = null;
            UI.OnDialog("MultiInputBoxForm", form =>
            {
                shown = new[] { "txtValue0", "txtValue1", "txtValue2" }.Select(n => UI.Get<TextBox>(form, n).Text).ToArray();
                UI.Get<TextBox>(form, "txtValue1").Text = "تهران";
                UI.Click(form, "btnOK");
            });
            // Keeps the first array reference, to show that Show fills the existing array instead
            // of assigning a new one through ref.
            object[] callers = values;

            DialogResult result = MultiInputBox.Show("ورود", new[] { "نام", "شهر", "سن" }, ref values);

            Assert.Equal(DialogResult.OK, result);
            Assert.Same(callers, values);
            Assert.Equal(new[] { "علي", "", "7" }, shown);
            Assert.Equal(new object[] { "علي", "تهران", "7" }, values);
        }

        [Fact]
        public void AnEmptyRequiredFieldKeepsTheFormOpenAndSaysSo()
        {
            // Only the first field is required. Pressing OK while it is empty opens a message box
            // that names the field, and the entry form stays visible. The inner callback then
            // fills the field and presses OK again, which gives the OK result.
            object[] values = { "", "" };
            bool warned = false;
            UI.OnDialog("MultiInputBoxForm", form =>
            {
                UI.OnDialog("frmMessageBox", box =>
                {
                    warned = UI.Get<Label>(box, "lblText").Text.Contains("نام");
                    UI.Click(box, "btn2");
                    Assert.True(form.Visible);
                    UI.Get<TextBox>(form, "txtValue0").Text = "رضا";
                    UI.Click(form, "btnOK");
                });
                // This first OK triggers the warning handled in the nested callback above.
                UI.Click(form, "btnOK");
            });

            DialogResult result = MultiInputBox.Show("ورود", new[] { "نام", "شهر" }, ref values, new[] { true, false });

            Assert.Equal(DialogResult.OK, result);
            Assert.True(warned);
            Assert.Equal(new object[] { "رضا", "" }, values);
        }

        [Fact]
        public void CancelLeavesTheValuesUnchanged()
        {
            // Cancel throws away the edit made to the first box.
            object[] values = { "a", "b" };
            UI.OnDialog("MultiInputBoxForm", form =>
            {
                UI.Get<TextBox>(form, "txtValue0").Text = "x";
                UI.Click(form, "btnCancel");
            });

            Assert.Equal(DialogResult.Cancel, MultiInputBox.Show("ورود", new[] { "1", "2" }, ref values));
            Assert.Equal(new object[] { "a", "b" }, values);
        }

        /// <summary>
        /// The values and required flags must match the captions in length. A mismatch throws a
        /// plain Exception, and Assert.Throws requires that exact type.
        /// </summary>
        [Fact]
        public void ArraysOfDifferentLengthsThrow()
        {
            object[] values = { "a" };
            Assert.Throws<Exception>(() => MultiInputBox.Show("x", new[] { "1", "2" }, ref values));
            values = new object[] { "a", "b" };
            Assert.Throws<Exception>(() => MultiInputBox.Show("x", new[] { "1", "2" }, ref values, new[] { true }));
        }

        [Fact]
        public void FontDialogReturnsTheChosenFontAndColor()
        {
            // The qualified name avoids a clash with System.Windows.Forms.FontDialog.
            var dialog = new EVRILIX.Windows.Dialogs.FontDialog();
            dialog.Font = new Font("DejaVu Sans", 10f);
            dialog.Color = Color.Red;
            Color picked = Color.Empty;
            decimal shownSize = 0;
            UI.OnDialog("FontDialogForm", form =>
            {
                shownSize = UI.Get<NumericUpDown>(form, "numSize").Value;
                UI.Get<NumericUpDown>(form, "numSize").Value = 14;
                UI.Get<CheckBox>(form, "chkBold").Checked = true;
                UI.Get<CheckBox>(form, "chkUnderline").Checked = true;
                // Pressing btnColor opens a colour dialog that is registered under an empty name.
                // Its handler clicks a swatch and confirms with OK. It then registers one more
                // FontDialogForm handler that presses btnOK.
                UI.OnDialog("", colors =>
                {
                    // Mono's colour dialog: a click on one of its base colour swatches.
                    Control swatch = colors.Controls.Cast<Control>().First(c => c.GetType().Name == "BaseColorControl").Controls[1];
                    // Reads the swatch's colour from a non-public field before clicking it, so it
                    // can be compared with the dialog's final Color.
                    picked = (Color)swatch.GetType().GetField("internalcolor", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(swatch);
                    UI.Raise(swatch, "OnClick", EventArgs.Empty);
                    colors.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    UI.OnDialog("FontDialogForm", again => UI.Click(again, "btnOK"));
                });
                UI.Click(form, "btnColor");
            });

            Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            // The size box opens at the font's 10 points. The returned font keeps its family and
            // takes size 14 with bold and underline.
            Assert.Equal(10m, shownSize);
            Assert.Equal("DejaVu Sans", dialog.Font.FontFamily.Name);
            Assert.Equal(14f, dialog.Font.Size);
            Assert.Equal(FontStyle.Bold | FontStyle.Underline, dialog.Font.Style);
            Assert.NotEqual(Color.Red, picked);
            // The colors are compared by ARGB, because a named Color and an unnamed one with the
            // same value are not Equal.
            Assert.Equal(picked.ToArgb(), dialog.Color.ToArgb());
        }

        [Fact]
        public void FontDialogCancelKeepsTheOldFontAndColor()
        {
            var dialog = new EVRILIX.Windows.Dialogs.FontDialog();
            Font old = new Font("DejaVu Sans", 9f);
            dialog.Font = old;
            dialog.Color = Color.Blue;
            UI.OnDialog("FontDialogForm", form =>
            {
                UI.Get<CheckBox>(form, "chkItalic").Checked = true;
                UI.Click(form, "btnCancel");
            });

            Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
            // Cancel keeps the very same Font instance and the earlier color.
            Assert.Same(old, dialog.Font);
            Assert.Equal(Color.Blue, dialog.Color);
        }

        [Fact]
        public void FontDialogOpensWithNoFontAndNoColorSet()
        {
            // With Color set to Empty and no Font assigned, pressing OK still gives a non-null
            // Font.
            var dialog = new EVRILIX.Windows.Dialogs.FontDialog();
            dialog.Color = Color.Empty;
            UI.OnDialog("FontDialogForm", form => UI.Click(form, "btnOK"));

            Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            Assert.NotNull(dialog.Font);
        }
    }
}
