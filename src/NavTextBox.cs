/*
 * Shows a title, the current content and an edit button side by side, each sized as a fraction of
 * the control's width whenever it is resized. The button opens a modal form at EditFormLocation.
 * That form holds a text box seeded with the content and limited to MaxLength, plus an OK button
 * captioned through LT. Content is replaced only when the form returns OK; closing it any other
 * way keeps the old text. The theme sets the back and fore colours from two names.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrimex.Obdatra.UI;
using Torrimex.Toolkit.LanguageTranslation;

namespace Torrimex.Obdatra.Common.UI
{
    /// <summary>
    /// A titled field whose content the user changes in a small edit form opened by its button.
    /// </summary>
    public class NavTextBox : System.Windows.Forms.UserControl
    {
        #region PRIVATE
        private Label _labelTitle = new Label();
        private Label _labelContent = new Label();
        private Button _buttonEdit = new Button();
        /// <summary>
        /// With the defaults 0.5 and 0.4, the button gets the last tenth of the width.
        /// </summary>
        private float _titleWidth = 0.5f;
        private float _contentWidth = 0.4f;
        private int _maxLength = 0;
        /// <summary>
        /// Used as given with a manual start position on a top-level form, so it is a screen point,
        /// not a point relative to this control.
        /// </summary>
        private Point _editFormLocation = new Point(0, 0);
        private Theme _currentTheme;
        #endregion

        #region PUBLIC
        public string Title
        {
            get { return _labelTitle.Text; }
            set { _labelTitle.Text = value; }
        }
        public string Content
        {
            get { return _labelContent.Text; }
            set { _labelContent.Text = value; }
        }
        public string ButtonText
        {
            get { return _buttonEdit.Text; }
            set { _buttonEdit.Text = value; }
        }
        /// <summary>
        /// Fractions of the control's width, read when it is resized; the button takes what the
        /// two leave.
        /// </summary>
        public float TitleWidth
        {
            get { return _titleWidth; }
            set { _titleWidth = value; }
        }
        public float ContentWidth
        {
            get { return _contentWidth; }
            set { _contentWidth = value; }
        }
        /// <summary>
        /// Most characters the edit form takes; 0 sets no limit, as a TextBox takes it.
        /// </summary>
        public int MaxLength
        {
            get { return _maxLength; }
            set { _maxLength = value; }
        }
        public Point EditFormLocation
        {
            get { return _editFormLocation; }
            set { _editFormLocation = value; }
        }
        public Theme CurrentTheme
        {
            get { return _currentTheme; }
            set
            {
                _currentTheme = value;
                // A colour that the theme doesn't hold leaves the field's own.
                if (_currentTheme != null && !_currentTheme.GetColor("NavTextBoxBackColor").IsEmpty)
                    this.BackColor = _currentTheme.GetColor("NavTextBoxBackColor");
                if (_currentTheme != null && !_currentTheme.GetColor("NavTextBoxForeColor").IsEmpty)
                    this.ForeColor = _currentTheme.GetColor("NavTextBoxForeColor");
            }
        }
        #endregion

        /// <summary>
        /// Only the children and the button handler are set up here; their bounds are set in
        /// OnResize.
        /// </summary>
        public NavTextBox()
        {
            _labelTitle.TextAlign = ContentAlignment.MiddleLeft;
            _labelContent.TextAlign = ContentAlignment.MiddleLeft;
            _buttonEdit.Click += new EventHandler(_buttonEdit_Click);
            this.Controls.Add(_labelTitle);
            this.Controls.Add(_labelContent);
            this.Controls.Add(_buttonEdit);
        }

        #region OVERRIDES
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The casts truncate. At width 545 the title gets 272, the content 218 and the button
            // the remaining 55, so any pixels lost to rounding go to the button.
            int titleWidth = (int)(this.Width * _titleWidth);
            int contentWidth = (int)(this.Width * _contentWidth);
            _labelTitle.Location = new Point(0, 0); _labelTitle.Size = new Size(titleWidth, this.Height);
            _labelContent.Location = new Point(_labelTitle.Right, 0); _labelContent.Size = new Size(contentWidth, this.Height);
            _buttonEdit.Location = new Point(_labelContent.Right, 0); _buttonEdit.Size = new Size(this.Width - _labelContent.Right, this.Height);
        }
        #endregion

        #region EVENTHANDLERS
        /// <summary>
        /// Content changes only when the user closes the edit form with OK.
        /// </summary>
        private void _buttonEdit_Click(object sender, EventArgs e)
        {
            // The using block disposes the form and its controls after ShowDialog returns, by
            // which point the text has already been read.
            using (Form editForm = new Form())
            {
                TextBox textBox = new TextBox();
                // TextBox.MaxLength limits only what the user types, so a longer Content put into
                // Text on the next line is kept in full.
                textBox.MaxLength = _maxLength;
                textBox.Text = Content;
                textBox.Dock = DockStyle.Top;
                Button buttonOK = new Button();
                // LT.Get gives the key itself when the language file or its entry is absent, so
                // the button then reads "OK".
                buttonOK.Text = LT.Get("OK");
                buttonOK.DialogResult = DialogResult.OK;
                buttonOK.Dock = DockStyle.Bottom;
                editForm.Text = Title;
                editForm.StartPosition = FormStartPosition.Manual;
                editForm.Location = _editFormLocation;
                // Both children are docked, one top and one bottom, so this height holds exactly
                // the text box and the button.
                editForm.ClientSize = new Size(300, textBox.Height + buttonOK.Height);
                // Enter presses OK, and the button's DialogResult then closes the modal form with
                // OK.
                editForm.AcceptButton = buttonOK;
                editForm.Controls.Add(textBox);
                editForm.Controls.Add(buttonOK);
                // Closing the form from its title bar gives Cancel, which the test editing Genre
                // with null relies on.
                if (editForm.ShowDialog(this) == DialogResult.OK)
                    Content = textBox.Text;
            }
        }
        #endregion
    }
}
