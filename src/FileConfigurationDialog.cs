/*
 * A modal form that edits the options object of a file-based property loader source. The
 * constructor reads the stored values into the controls. OK writes the control values back into
 * that same object, and Cancel closes without writing. Both combo boxes hold 1-based stored
 * numbers, so a combo index is the stored value minus one. For CSV and Excel files the decimal
 * point row is hidden and its stored value is forced on save. The marker boxes can be filled from
 * a macro menu or from the expression browser.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Utility;
using NationalInstruments.TestStand.PropertyLoader.Utility;

namespace NationalInstruments.TestStand.PropertyLoader.DorraVia {
	internal class FileConfigurationDialog : Form {
		Engine mEngine = null;
		SequenceContext mSequenceContext = null;
		/// <summary>
		/// The caller's options object is edited in place, so the caller sees accepted changes
		/// through its own reference, and a cancelled dialog leaves it untouched.
		/// </summary>
		PropertyObject mPluginSpecificOptions = null;
		/// <summary>
		/// Chooses the help topic, whether the decimal point row is hidden, and which decimal point
		/// value is forced on save.
		/// </summary>
		LegacyFileType mLegacyFileType;

		System.ComponentModel.IContainer components = null;
		Label DecimalPointLabel;
		ComboBox DecimalPointComboBox;
		Label StartDataMarkerLabel;
		TextBox StartMarkerTextBox;
		Button StartMarkerMacroButton;
		Button StartMarkerExprBrowse;
		Button EndMarkerExprBrowse;
		Button EndMarkerMacroButton;
		TextBox EndMarkerTextBox;
		Label EndDataMarkerLabel;
		ComboBox StartMarkerNotFoundComboBox;
		Label StartMarkerNotFoundActionLabel;
		TextBox SkipMarkerTextBox;
		Label SkipMarkerLabel;
		CheckBox FirstRowSpecifiesStepProperty;
		Label SpecifyStepPropertyMapLabel;
		TextBox StepPropertyMapTextBox;
		Button FormHelpButton;
		Button FormCancelButton;
		Button OkButton;
		ContextMenuStrip StartMarkerContextMenuStrip;
		ToolStripMenuItem fileToolStripMenuItem;
		ToolStripMenuItem sequenceToolStripMenuItem;
		ContextMenuStrip EndMarkerContextMenuStrip;
		ToolStripMenuItem fileToolStripMenuItem1;
		ToolStripMenuItem sequenceToolStripMenuItem1;

		/// <summary>
		/// The order matters: controls exist only after InitializeComponent, and combo items must
		/// be localized before indices are set. The default indices set here are then overwritten
		/// from the stored options. The layout is shifted last, once every control is placed.
		/// </summary>
		internal FileConfigurationDialog(SequenceContext sequenceContext, PropertyObject pluginSpecificOptions, LegacyFileType fileType) {
			mSequenceContext = sequenceContext;
			mEngine = sequenceContext.Engine;
			mPluginSpecificOptions = pluginSpecificOptions;
			mLegacyFileType = fileType;
			this.InitializeComponent();
			Localize();
			this.StartMarkerMacroButton.Image = MiscHelper.GetImageFromTSIconFile("NI_SequenceEditor\\StepSettings\\ni_sort_arrow_down.ico", mEngine);
			this.StartMarkerExprBrowse.Image = MiscHelper.GetImageFromTSIconFile("statement.ico", mEngine);
			this.EndMarkerExprBrowse.Image = MiscHelper.GetImageFromTSIconFile("statement.ico", mEngine);
			this.EndMarkerMacroButton.Image = MiscHelper.GetImageFromTSIconFile("NI_SequenceEditor\\StepSettings\\ni_sort_arrow_down.ico", mEngine);
			this.DecimalPointComboBox.SelectedIndex = 0;
			this.StartMarkerNotFoundComboBox.SelectedIndex = 0;

			CopyDataFromPropertyObjectToControl();
			HideDecimalPointIfNecessary();
		}

		void Localize() {
			Localizer localizer = new Localizer(mEngine);
			localizer.LocalizeForm(this, LegacySourceConstants.SectionName, true);
			LocalizeComboboxItems(this.DecimalPointComboBox);
			LocalizeComboboxItems(this.StartMarkerNotFoundComboBox);
		}

		/// <summary>
		/// Each item's text is used as a resource key and replaced in place, so item order and
		/// therefore index-to-value mapping stay unchanged. A second call would look up the already
		/// localized text as keys.
		/// </summary>
		void LocalizeComboboxItems(ComboBox combobox) {
			int count = combobox.Items.Count;
			for(int index = 0; index < count; index++) {
				object found;
				combobox.Items[index] = mEngine.GetResourceString(LegacySourceConstants.SectionName, combobox.Items[index].ToString(), "", out found);
			}
		}

		internal void DisplayHelp() {
			// File types other than the three listed keep -1 and pass it to the help call
			// unchanged.
			int helpTopic = -1;
			if(mLegacyFileType == LegacyFileType.CSV) {
				helpTopic = 2826;
			} else if (mLegacyFileType == LegacyFileType.Excel) {
				helpTopic = 2827;
			} else if(mLegacyFileType == LegacyFileType.TXT) {
				helpTopic = 2825;
			}
			using(new AutoWaitCursor()) {
				mEngine.DisplayHelpTopic(helpTopic, "", "", "", "", "");
			}
		}

		/// <summary>
		/// Built from the stored options, not the controls, so it reflects edits only after OK has
		/// written them. The three arguments fill format slots for start marker, end marker and
		/// skip text in that order.
		/// </summary>
		internal string PluginSpecificOptionSummary {
			get {
				string startMarkExprStatementString = mPluginSpecificOptions.GetValString(LegacySourceConstants.StartMarkerExprLookup, 0);
				string endMarkerExprStatementString = mPluginSpecificOptions.GetValString(LegacySourceConstants.EndMarkerExprLookup, 0);
				string skip =mPluginSpecificOptions.GetValString(LegacySourceConstants.SkipMarkerLookup, 0);
				if (string.IsNullOrEmpty(skip)) {
					// An empty skip value is shown as two double-quote characters, so its slot in
					// the summary is not blank.
					skip = "\"\"";
				}
				object found = null;
				string resFmtString = mEngine.GetResourceString(LegacySourceConstants.SectionName, "FILE_PLUGIN_OPTIONS_SUMMARY", "", out found);
				resFmtString = string.Format(System.Globalization.CultureInfo.CurrentCulture, resFmtString, startMarkExprStatementString, endMarkerExprStatementString, skip);
				return resFmtString;
			}
		}

		void FormHelpButton_Click(object sender, EventArgs e) { this.DisplayHelp(); }

		/// <summary>
		/// Writes back without any validation, then closes; the wait cursor covers the COM property
		/// writes.
		/// </summary>
		void OkButton_Click(object sender, EventArgs e) {
			using(new AutoWaitCursor()) {
				CopyDataFromControlToPropertyObject();
			}
			Close();
		}

		/// <summary>
		/// Closes without copying, so the options object keeps its values from before the dialog
		/// opened.
		/// </summary>
		void FormCancelButton_Click(object sender, EventArgs e) { Close(); }
		/// <summary>
		/// Point(0, Height) is in button coordinates, so the menu drops down from the button's
		/// bottom-left corner.
		/// </summary>
		void StartMarkerMacroButton_Click(object sender, EventArgs e) { this.StartMarkerContextMenuStrip.Show(this.StartMarkerMacroButton, new Point(0, this.StartMarkerMacroButton.Height)); }
		void EndMarkerMacroButton_Click(object sender, EventArgs e) { this.EndMarkerContextMenuStrip.Show(this.EndMarkerMacroButton, new Point(0, this.EndMarkerMacroButton.Height)); }
		void ConfigurationDialog_HelpRequested(object sender, HelpEventArgs hlpevent) { this.DisplayHelp(); }
		void StartMarkerContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e) { HandleClickForMarkerContextMenuItem(this.StartMarkerTextBox, e.ClickedItem.Text); }
		void EndMarkerContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e) { HandleClickForMarkerContextMenuItem(this.EndMarkerTextBox, e.ClickedItem.Text); }

		/// <summary>
		/// There are three cases. Empty text becomes the macro. Text of exactly "" becomes the
		/// macro wrapped in quotes, so "" with &lt;File&gt; gives "&lt;File&gt;". Otherwise the
		/// macro is inserted at the start of the selection without replacing selected text, so "AB"
		/// with the caret at 1 gives "A&lt;File&gt;B".
		/// </summary>
		static void HandleClickForMarkerContextMenuItem(TextBox textbox, string macro) {
			if(string.IsNullOrEmpty(textbox.Text)) {
				textbox.Text = macro;
			} else if(MiscUtil.StringEqualsIgnoreCase("\"\"", textbox.Text)) {
				textbox.Text = "\"" + macro + "\"";
			} else {
				textbox.Text = textbox.Text.Insert(textbox.SelectionStart, macro);
			}
		}

		void StartMarkerExprBrowse_Click(object sender, EventArgs e) {
			string exprText;
			int exprType, exprSource;
			// The browser opens seeded with the current text. Only the returned text is used; the
			// expression type and source are discarded, and a cancelled browse leaves the box as
			// it was.
			bool browseOk = mEngine.DisplayBrowseExprDialogEx("", mSequenceContext.AsPropertyObject(), StartMarkerTextBox.Text, 0, 0, "", 0, out exprText, out exprType, out exprSource);
			if(browseOk) {
				StartMarkerTextBox.Text = exprText;
			}
		}

		void EndMarkerExprBrowse_Click(object sender, EventArgs e) {
			string exprText;
			int exprType, exprSource;
			bool browseOk = mEngine.DisplayBrowseExprDialogEx("", mSequenceContext.AsPropertyObject(), EndMarkerTextBox.Text, 0, 0, "", 0, out exprText, out exprType, out exprSource);
			if(browseOk) {
				EndMarkerTextBox.Text = exprText;
			}
		}

		/// <summary>
		/// Only Checked and Unchecked change the map box; Indeterminate leaves its enabled state as
		/// is. When loading sets Checked to false the state does not change, so this handler does
		/// not run and the box keeps its designer default of enabled.
		/// </summary>
		void FirstRowSpecifiesStepProperty_CheckStateChanged(object sender, EventArgs e) {
			if(this.FirstRowSpecifiesStepProperty.CheckState == CheckState.Checked) {
				this.StepPropertyMapTextBox.Enabled = false;
			} else if(this.FirstRowSpecifiesStepProperty.CheckState == CheckState.Unchecked) {
				this.StepPropertyMapTextBox.Enabled = true;
			}
		}

		/// <summary>
		/// Stored numbers are 1-based. A DecimalPoint of 3 selects index 2, the third item. A
		/// stored 0 gives index -1, which clears the selection and is saved back as 0.
		/// </summary>
		void CopyDataFromPropertyObjectToControl() {
			int decimalPoint = (int)mPluginSpecificOptions.GetValNumber(LegacySourceConstants.DecimalPointLookup, 0);
			DecimalPointComboBox.SelectedIndex = decimalPoint - 1;

			string startMarkerExpr = mPluginSpecificOptions.GetValString(LegacySourceConstants.StartMarkerExprLookup, 0);
			StartMarkerTextBox.Text = startMarkerExpr;

			string endMarkerExpr = mPluginSpecificOptions.GetValString(LegacySourceConstants.EndMarkerExprLookup, 0);
			EndMarkerTextBox.Text = endMarkerExpr;

			string skip = mPluginSpecificOptions.GetValString(LegacySourceConstants.SkipMarkerLookup, 0);
			SkipMarkerTextBox.Text = skip;

			int startMarkerMissingAction = (int)mPluginSpecificOptions.GetValNumber(LegacySourceConstants.StartMarkerMissingActionLookup, 0);
			StartMarkerNotFoundComboBox.SelectedIndex = startMarkerMissingAction - 1;

			bool mapColumnsUsingFirstRow = mPluginSpecificOptions.GetValBoolean(LegacySourceConstants.MapColumnsUsingFirstRowLookup, 0);
			FirstRowSpecifiesStepProperty.Checked = mapColumnsUsingFirstRow;

			string columnMapping = mPluginSpecificOptions.GetValString(LegacySourceConstants.StepPropertyColumnMapLookup, 0);
			StepPropertyMapTextBox.Text = columnMapping;
		}

		/// <summary>
		/// Mirrors the load mapping by adding one to each index. The map text box is saved even
		/// while it is disabled.
		/// </summary>
		void CopyDataFromControlToPropertyObject() {
			mPluginSpecificOptions.SetValNumber(LegacySourceConstants.DecimalPointLookup, 0, DecimalPointComboBox.SelectedIndex + 1);
			mPluginSpecificOptions.SetValString(LegacySourceConstants.StartMarkerExprLookup, 0, StartMarkerTextBox.Text);
			mPluginSpecificOptions.SetValString(LegacySourceConstants.EndMarkerExprLookup, 0, EndMarkerTextBox.Text);
			mPluginSpecificOptions.SetValString(LegacySourceConstants.SkipMarkerLookup, 0, SkipMarkerTextBox.Text);
			mPluginSpecificOptions.SetValNumber(LegacySourceConstants.StartMarkerMissingActionLookup, 0, StartMarkerNotFoundComboBox.SelectedIndex + 1);
			mPluginSpecificOptions.SetValBoolean(LegacySourceConstants.MapColumnsUsingFirstRowLookup, 0, FirstRowSpecifiesStepProperty.Checked);
			mPluginSpecificOptions.SetValString(LegacySourceConstants.StepPropertyColumnMapLookup, 0, StepPropertyMapTextBox.Text);

			// Excel and CSV files always store DecimalPoint as 2 or 3, overwriting
			// whatever the hidden combo box held; only TXT files keep the user's choice. With the
			// four items, 2 is the second entry and 3 the third.
			if(mLegacyFileType == LegacyFileType.Excel) {
				mPluginSpecificOptions.SetValNumber(LegacySourceConstants.DecimalPointLookup, 0, 2);
			} else if(mLegacyFileType == LegacyFileType.CSV) {
				mPluginSpecificOptions.SetValNumber(LegacySourceConstants.DecimalPointLookup, 0, 3);
			}
		}

		/// <summary>
		/// For CSV and Excel the decimal point row is removed by sliding every control up by
		/// the gap between the combo box and the start marker box, then shrinking the form by the
		/// same amount. With the designer layout the offset is 58 - 16 = 42, so the decimal label
		/// and combo box move above the client area and are no longer visible.
		/// </summary>
		void HideDecimalPointIfNecessary() {
			// The offset is measured from the controls' current positions rather than fixed
			// numbers, so it follows the layout as placed.
			if(mLegacyFileType == LegacyFileType.CSV || mLegacyFileType == LegacyFileType.Excel) {
				int decimalPointLocation = DecimalPointComboBox.Location.Y;
				int startMarkerLocation = StartMarkerTextBox.Location.Y;

				int offset = (startMarkerLocation - decimalPointLocation);
				// Controls holds only the form's direct children; the context menus are not in it
				// and are unaffected. Every child moves by the same amount, so spacing between the
				// remaining rows is kept.
				foreach(Control control in Controls) {
					control.Location = new Point(control.Location.X, control.Location.Y - offset);
				}

				// Shrinking by the same offset removes the blank band the shift would otherwise
				// leave at the bottom.
				this.Height -= offset;
			}
		}

		/// <summary>
		/// components owns the two context menus, which are created with it as their container, so
		/// they are disposed together with the form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The combo item texts set here are resource keys that LocalizeComboboxItems later swaps
		/// for localized strings. AcceptButton and CancelButton tie Enter and Esc to the OK and
		/// Cancel buttons.
		/// </summary>
		void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileConfigurationDialog));
			this.DecimalPointLabel = new System.Windows.Forms.Label();
			this.DecimalPointComboBox = new System.Windows.Forms.ComboBox();
			this.StartDataMarkerLabel = new System.Windows.Forms.Label();
			this.StartMarkerTextBox = new System.Windows.Forms.TextBox();
			this.StartMarkerMacroButton = new System.Windows.Forms.Button();
			this.StartMarkerExprBrowse = new System.Windows.Forms.Button();
			this.EndMarkerExprBrowse = new System.Windows.Forms.Button();
			this.EndMarkerMacroButton = new System.Windows.Forms.Button();
			this.EndMarkerTextBox = new System.Windows.Forms.TextBox();
			this.EndDataMarkerLabel = new System.Windows.Forms.Label();
			this.StartMarkerNotFoundComboBox = new System.Windows.Forms.ComboBox();
			this.StartMarkerNotFoundActionLabel = new System.Windows.Forms.Label();
			this.SkipMarkerTextBox = new System.Windows.Forms.TextBox();
			this.SkipMarkerLabel = new System.Windows.Forms.Label();
			this.FirstRowSpecifiesStepProperty = new System.Windows.Forms.CheckBox();
			this.SpecifyStepPropertyMapLabel = new System.Windows.Forms.Label();
			this.StepPropertyMapTextBox = new System.Windows.Forms.TextBox();
			this.FormHelpButton = new System.Windows.Forms.Button();
			this.FormCancelButton = new System.Windows.Forms.Button();
			this.OkButton = new System.Windows.Forms.Button();
			this.StartMarkerContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.EndMarkerContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.sequenceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.StartMarkerContextMenuStrip.SuspendLayout();
			this.EndMarkerContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// DecimalPointLabel
			// 
			this.DecimalPointLabel.AutoSize = true;
			this.DecimalPointLabel.Location = new System.Drawing.Point(12, 24);
			this.DecimalPointLabel.Name = "DecimalPointLabel";
			this.DecimalPointLabel.Size = new System.Drawing.Size(93, 13);
			this.DecimalPointLabel.TabIndex = 0;
			this.DecimalPointLabel.Text = "DECIMAL_POINT";
			// 
			// DecimalPointComboBox
			// 
			this.DecimalPointComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DecimalPointComboBox.FormattingEnabled = true;
			this.DecimalPointComboBox.Items.AddRange(new object[] {
            "DECIMAL_POINT_STATION_OPTION",
            "DECIMAL_POINT_OS",
            "DECIMAL_POINT_PERIOD",
            "DECIMAL_POINT_COMMA"});
			this.DecimalPointComboBox.Location = new System.Drawing.Point(271, 16);
			this.DecimalPointComboBox.Name = "DecimalPointComboBox";
			this.DecimalPointComboBox.Size = new System.Drawing.Size(227, 21);
			this.DecimalPointComboBox.TabIndex = 1;
			// 
			// StartDataMarkerLabel
			// 
			this.StartDataMarkerLabel.AutoSize = true;
			this.StartDataMarkerLabel.Location = new System.Drawing.Point(12, 65);
			this.StartDataMarkerLabel.Name = "StartDataMarkerLabel";
			this.StartDataMarkerLabel.Size = new System.Drawing.Size(130, 13);
			this.StartDataMarkerLabel.TabIndex = 2;
			this.StartDataMarkerLabel.Text = "START_DATA_MARKER";
			// 
			// StartMarkerTextBox
			// 
			this.StartMarkerTextBox.Location = new System.Drawing.Point(271, 58);
			this.StartMarkerTextBox.Name = "StartMarkerTextBox";
			this.StartMarkerTextBox.Size = new System.Drawing.Size(206, 20);
			this.StartMarkerTextBox.TabIndex = 3;
			// 
			// StartMarkerMacroButton
			// 
			this.StartMarkerMacroButton.Location = new System.Drawing.Point(477, 57);
			this.StartMarkerMacroButton.Name = "StartMarkerMacroButton";
			this.StartMarkerMacroButton.Size = new System.Drawing.Size(21, 19);
			this.StartMarkerMacroButton.TabIndex = 4;
			this.StartMarkerMacroButton.UseVisualStyleBackColor = true;
			this.StartMarkerMacroButton.Click += new System.EventHandler(this.StartMarkerMacroButton_Click);
			// 
			// StartMarkerExprBrowse
			// 
			this.StartMarkerExprBrowse.Location = new System.Drawing.Point(505, 57);
			this.StartMarkerExprBrowse.Name = "StartMarkerExprBrowse";
			this.StartMarkerExprBrowse.Size = new System.Drawing.Size(25, 21);
			this.StartMarkerExprBrowse.TabIndex = 5;
			this.StartMarkerExprBrowse.UseVisualStyleBackColor = true;
			this.StartMarkerExprBrowse.Click += new System.EventHandler(this.StartMarkerExprBrowse_Click);
			// 
			// EndMarkerExprBrowse
			// 
			this.EndMarkerExprBrowse.Location = new System.Drawing.Point(505, 92);
			this.EndMarkerExprBrowse.Name = "EndMarkerExprBrowse";
			this.EndMarkerExprBrowse.Size = new System.Drawing.Size(25, 21);
			this.EndMarkerExprBrowse.TabIndex = 9;
			this.EndMarkerExprBrowse.UseVisualStyleBackColor = true;
			this.EndMarkerExprBrowse.Click += new System.EventHandler(this.EndMarkerExprBrowse_Click);
			// 
			// EndMarkerMacroButton
			// 
			this.EndMarkerMacroButton.Location = new System.Drawing.Point(477, 94);
			this.EndMarkerMacroButton.Name = "EndMarkerMacroButton";
			this.EndMarkerMacroButton.Size = new System.Drawing.Size(21, 19);
			this.EndMarkerMacroButton.TabIndex = 8;
			this.EndMarkerMacroButton.UseVisualStyleBackColor = true;
			this.EndMarkerMacroButton.Click += new System.EventHandler(this.EndMarkerMacroButton_Click);
			// 
			// EndMarkerTextBox
			// 
			this.EndMarkerTextBox.Location = new System.Drawing.Point(271, 95);
			this.EndMarkerTextBox.Name = "EndMarkerTextBox";
			this.EndMarkerTextBox.Size = new System.Drawing.Size(206, 20);
			this.EndMarkerTextBox.TabIndex = 7;
			// 
			// EndDataMarkerLabel
			// 
			this.EndDataMarkerLabel.AutoSize = true;
			this.EndDataMarkerLabel.Location = new System.Drawing.Point(12, 102);
			this.EndDataMarkerLabel.Name = "EndDataMarkerLabel";
			this.EndDataMarkerLabel.Size = new System.Drawing.Size(117, 13);
			this.EndDataMarkerLabel.TabIndex = 6;
			this.EndDataMarkerLabel.Text = "END_DATA_MARKER";
			// 
			// StartMarkerNotFoundComboBox
			// 
			this.StartMarkerNotFoundComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StartMarkerNotFoundComboBox.FormattingEnabled = true;
			this.StartMarkerNotFoundComboBox.Items.AddRange(new object[] {
            "STOP_AND_ERROR",
            "SKIP_SEQUENCE"});
			this.StartMarkerNotFoundComboBox.Location = new System.Drawing.Point(271, 131);
			this.StartMarkerNotFoundComboBox.Name = "StartMarkerNotFoundComboBox";
			this.StartMarkerNotFoundComboBox.Size = new System.Drawing.Size(227, 21);
			this.StartMarkerNotFoundComboBox.TabIndex = 11;
			// 
			// StartMarkerNotFoundActionLabel
			// 
			this.StartMarkerNotFoundActionLabel.AutoSize = true;
			this.StartMarkerNotFoundActionLabel.Location = new System.Drawing.Point(12, 137);
			this.StartMarkerNotFoundActionLabel.Name = "StartMarkerNotFoundActionLabel";
			this.StartMarkerNotFoundActionLabel.Size = new System.Drawing.Size(214, 13);
			this.StartMarkerNotFoundActionLabel.TabIndex = 10;
			this.StartMarkerNotFoundActionLabel.Text = "START_MARKER_NOT_FOUND_ACTION";
			// 
			// SkipMarkerTextBox
			// 
			this.SkipMarkerTextBox.Location = new System.Drawing.Point(271, 170);
			this.SkipMarkerTextBox.Name = "SkipMarkerTextBox";
			this.SkipMarkerTextBox.Size = new System.Drawing.Size(227, 20);
			this.SkipMarkerTextBox.TabIndex = 13;
			// 
			// SkipMarkerLabel
			// 
			this.SkipMarkerLabel.AutoSize = true;
			this.SkipMarkerLabel.Location = new System.Drawing.Point(12, 173);
			this.SkipMarkerLabel.Name = "SkipMarkerLabel";
			this.SkipMarkerLabel.Size = new System.Drawing.Size(83, 13);
			this.SkipMarkerLabel.TabIndex = 12;
			this.SkipMarkerLabel.Text = "SKIP_MARKER";
			// 
			// FirstRowSpecifiesStepProperty
			// 
			this.FirstRowSpecifiesStepProperty.AutoSize = true;
			this.FirstRowSpecifiesStepProperty.Location = new System.Drawing.Point(15, 211);
			this.FirstRowSpecifiesStepProperty.Name = "FirstRowSpecifiesStepProperty";
			this.FirstRowSpecifiesStepProperty.Size = new System.Drawing.Size(249, 17);
			this.FirstRowSpecifiesStepProperty.TabIndex = 14;
			this.FirstRowSpecifiesStepProperty.Text = "FIRST_ROW_SPECIFIES_STEP_PROPERTY";
			this.FirstRowSpecifiesStepProperty.UseVisualStyleBackColor = true;
			this.FirstRowSpecifiesStepProperty.CheckStateChanged += new System.EventHandler(this.FirstRowSpecifiesStepProperty_CheckStateChanged);
			// 
			// SpecifyStepPropertyMapLabel
			// 
			this.SpecifyStepPropertyMapLabel.AutoSize = true;
			this.SpecifyStepPropertyMapLabel.Location = new System.Drawing.Point(29, 241);
			this.SpecifyStepPropertyMapLabel.Name = "SpecifyStepPropertyMapLabel";
			this.SpecifyStepPropertyMapLabel.Size = new System.Drawing.Size(179, 13);
			this.SpecifyStepPropertyMapLabel.TabIndex = 15;
			this.SpecifyStepPropertyMapLabel.Text = "SPECIFY_STEP_PROPERTY_MAP";
			// 
			// StepPropertyMapTextBox
			// 
			this.StepPropertyMapTextBox.Location = new System.Drawing.Point(271, 231);
			this.StepPropertyMapTextBox.Multiline = true;
			this.StepPropertyMapTextBox.Name = "StepPropertyMapTextBox";
			this.StepPropertyMapTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.StepPropertyMapTextBox.Size = new System.Drawing.Size(227, 75);
			this.StepPropertyMapTextBox.TabIndex = 16;
			// 
			// FormHelpButton
			// 
			this.FormHelpButton.Location = new System.Drawing.Point(15, 331);
			this.FormHelpButton.Name = "FormHelpButton";
			this.FormHelpButton.Size = new System.Drawing.Size(91, 23);
			this.FormHelpButton.TabIndex = 17;
			this.FormHelpButton.Text = "HELP";
			this.FormHelpButton.UseVisualStyleBackColor = true;
			this.FormHelpButton.Click += new System.EventHandler(this.FormHelpButton_Click);
			// 
			// FormCancelButton
			// 
			this.FormCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.FormCancelButton.Location = new System.Drawing.Point(439, 331);
			this.FormCancelButton.Name = "FormCancelButton";
			this.FormCancelButton.Size = new System.Drawing.Size(91, 23);
			this.FormCancelButton.TabIndex = 19;
			this.FormCancelButton.Text = "CANCEL";
			this.FormCancelButton.UseVisualStyleBackColor = true;
			this.FormCancelButton.Click += new System.EventHandler(this.FormCancelButton_Click);
			// 
			// OkButton
			// 
			this.OkButton.Location = new System.Drawing.Point(342, 331);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(91, 23);
			this.OkButton.TabIndex = 18;
			this.OkButton.Text = "OK";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// StartMarkerContextMenuStrip
			// 
			this.StartMarkerContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.sequenceToolStripMenuItem});
			this.StartMarkerContextMenuStrip.Name = "StartMarkerContextMenuStrip";
			this.StartMarkerContextMenuStrip.Size = new System.Drawing.Size(142, 48);
			this.StartMarkerContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.StartMarkerContextMenuStrip_ItemClicked);
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.fileToolStripMenuItem.Text = "<File>";
			// 
			// sequenceToolStripMenuItem
			// 
			this.sequenceToolStripMenuItem.Name = "sequenceToolStripMenuItem";
			this.sequenceToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.sequenceToolStripMenuItem.Text = "<Sequence>";
			// 
			// EndMarkerContextMenuStrip
			// 
			this.EndMarkerContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem1,
            this.sequenceToolStripMenuItem1});
			this.EndMarkerContextMenuStrip.Name = "EndMarkerContextMenuStrip";
			this.EndMarkerContextMenuStrip.Size = new System.Drawing.Size(142, 48);
			this.EndMarkerContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.EndMarkerContextMenuStrip_ItemClicked);
			// 
			// fileToolStripMenuItem1
			// 
			this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
			this.fileToolStripMenuItem1.Size = new System.Drawing.Size(141, 22);
			this.fileToolStripMenuItem1.Text = "<File>";
			// 
			// sequenceToolStripMenuItem1
			// 
			this.sequenceToolStripMenuItem1.Name = "sequenceToolStripMenuItem1";
			this.sequenceToolStripMenuItem1.Size = new System.Drawing.Size(141, 22);
			this.sequenceToolStripMenuItem1.Text = "<Sequence>";
			// 
			// FileConfigurationDialog
			// 
			this.AcceptButton = this.OkButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.FormCancelButton;
			this.ClientSize = new System.Drawing.Size(545, 363);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.FormCancelButton);
			this.Controls.Add(this.FormHelpButton);
			this.Controls.Add(this.StepPropertyMapTextBox);
			this.Controls.Add(this.SpecifyStepPropertyMapLabel);
			this.Controls.Add(this.FirstRowSpecifiesStepProperty);
			this.Controls.Add(this.SkipMarkerTextBox);
			this.Controls.Add(this.SkipMarkerLabel);
			this.Controls.Add(this.StartMarkerNotFoundComboBox);
			this.Controls.Add(this.StartMarkerNotFoundActionLabel);
			this.Controls.Add(this.EndMarkerExprBrowse);
			this.Controls.Add(this.EndMarkerMacroButton);
			this.Controls.Add(this.EndMarkerTextBox);
			this.Controls.Add(this.EndDataMarkerLabel);
			this.Controls.Add(this.StartMarkerExprBrowse);
			this.Controls.Add(this.StartMarkerMacroButton);
			this.Controls.Add(this.StartMarkerTextBox);
			this.Controls.Add(this.StartDataMarkerLabel);
			this.Controls.Add(this.DecimalPointComboBox);
			this.Controls.Add(this.DecimalPointLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FileConfigurationDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CONFIGURATION_DIALOG";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ConfigurationDialog_HelpRequested);
			this.StartMarkerContextMenuStrip.ResumeLayout(false);
			this.EndMarkerContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
