/*
 * Edits a property-loader plugin's database options in a TestStand dialog: the constructor copies
 * a PropertyObject of plugin-specific options into the controls, OK writes them back, and Cancel
 * closes without writing. Column filters are kept twice at matching indexes, as ColFilter objects
 * in mColFilterList and as name/value rows in ColFilterListView, and mSelectedIndexInColFilter
 * ties both to the three edit boxes under the list. Selecting a row loads its values into the
 * boxes, and typing in a box writes straight back to that ColFilter and its row. New, Cut, Copy
 * and Paste change both collections together through a one-slot clipboard, and
 * RefreshEnabledStatusOfControls then re-derives which controls are usable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.PropertyLoader.Utility;

namespace NationalInstruments.TestStand.PropertyLoader.DorraVia
{
    /// <summary>
    /// Modal-style form owned by the plugin; it reads and writes only the PropertyObject handed to
    /// its constructor, so every lookup constant used here must exist in that object.
    /// </summary>
    internal class DatabaseConfigurationDialog : Form
    {
        /// <summary>
        /// Taken from the sequence context in the constructor; used for localization, icons, help
        /// and the expression browser.
        /// </summary>
        Engine mEngine = null;
        /// <summary>
        /// Passed to the expression browser as the context whose variables can be browsed.
        /// </summary>
        SequenceContext mSequenceContext = null;
        /// <summary>
        /// Options being edited; the constructor fills the controls from it, and it is written back
        /// only by the OK button.
        /// </summary>
        PropertyObject mPluginSpecificOptions;
        /// <summary>
        /// Parallel to ColFilterListView.Items: index i in this list is row i in the list view, so
        /// every insert or remove must be applied to both.
        /// </summary>
        List<ColFilter> mColFilterList = new List<ColFilter>();
        /// <summary>
        /// Kept in step with the list view by ColFilterListView_ItemSelectionChanged; New and Paste
        /// insert at this index plus one, so -1 puts the new row at the top.
        /// </summary>
        int mSelectedIndexInColFilter = -1; //-1 means none is selected currently
        /// <summary>
        /// Holds its own copy of a filter, taken with the copy constructor, so later edits to the
        /// source row do not change what Paste inserts; stays null until the first Copy or Cut.
        /// </summary>
        ColFilter mClipBoardColFilter;
        //Controls in the form
        private Label SqlSelectStatementLabel;
        private TextBox SQLSelectStatementTextBox;
        private Button SQLSelectStatementBrowse;
        private Button StepColNameBrowse;
        private TextBox StepColNameTextBox;
        private Label StepColNameLabel;
        private CheckBox AppendDataTypeCheckBox;
        private Button MaxColNameSizeButton;
        private Label MaxColNameSizeLabel;
        private NumericUpDown MaxColNameSizeControl;
        private CheckBox UseColFilteringCheckBox;
        private GroupBox ValuesGroupBox;
        private ListView ColFilterListView;
        private ColumnHeader ColNameHeader;
        private ColumnHeader ColValueHeader;
        private Button CopyButton;
        private Button NewButton;
        private Button CutButton;
        private Button PasteButton;
        private Button StartMarkerExprBrowse;
        private Button StartMarkerMacroButton;
        private TextBox ColNameValueTextBox;
        private Label ColNameValueLabel;
        private Button ColNameValueBrowse;
        private Button ColValueBrowse;
        private Button ValueMacroButton;
        private TextBox ColValueTextBox;
        private Label ValueLabel;
        private Button FormatBrowse;
        private Button FormatButton;
        private TextBox FormatTextBox;
        private Label FormatLabel;
        private Button FormHelpButton;
        private Button FormCancelButton;
        private Button OkButton;        
        /// <summary>
        /// Shown under ValueMacroButton; the clicked item's visible text, not its Tag, is what gets
        /// inserted into the value box.
        /// </summary>
        private ContextMenuStrip MarkerContextMenuStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem sequenceToolStripMenuItem;
        /// <summary>
        /// Its items carry the format token to insert in their Tag, while their Text shows a sample
        /// for the user.
        /// </summary>
        private ContextMenuStrip FormatContextMenuStrip;
        /// <summary>
        /// Its items carry a column-name length in their Tag, which is parsed into
        /// MaxColNameSizeControl.
        /// </summary>
        private ContextMenuStrip ColNameSizeContextMenuStrip;        
        private ToolStripMenuItem accessToolStripMenuItem;
        private ToolStripMenuItem sQLServerToolStripMenuItem;
        private ToolStripMenuItem oracleToolStripMenuItem;
        private ToolStripMenuItem mmddyyyyToolStripMenuItem;
        private ToolStripMenuItem tuesdayJune11999DdddMmmmDYyyyToolStripMenuItem;
        private ToolStripMenuItem aMhhmmssAMPMToolStripMenuItem;
        private ToolStripMenuItem shortDateFormatGDToolStripMenuItem;
        private ToolStripMenuItem shortDateAndTimeFormatGDTToolStripMenuItem;
        private ToolStripMenuItem longDateFormatGLToolStripMenuItem;
        private ToolStripMenuItem longDateAndTimeFormatGLTToolStripMenuItem;
        private ToolStripMenuItem timeFormatGTToolStripMenuItem;
        private ToolStripMenuItem uSFormatUSToolStripMenuItem;
        private ToolStripMenuItem monthNumber3ToolStripMenuItem;
        private ToolStripMenuItem month3LettersMarToolStripMenuItem;
        private ToolStripMenuItem monthFullNameMarchToolStripMenuItem;
        private ToolStripMenuItem dayNumber5ToolStripMenuItem;
        private ToolStripMenuItem dayOfWeekTueToolStripMenuItem;
        private ToolStripMenuItem dayOfWeekTuesdayToolStripMenuItem;
        private ToolStripMenuItem year2digit99ToolStripMenuItem;
        private ToolStripMenuItem year4digit1999ToolStripMenuItem;
        private ToolStripMenuItem hourOfDay05ToolStripMenuItem;
        private ToolStripMenuItem minuteOfHour57ToolStripMenuItem;
        private ToolStripMenuItem secondsInMinute451234356ToolStripMenuItem;
        private ToolStripMenuItem aMOrPMAMToolStripMenuItem;

        /// <summary>
        /// Container that owns the context menu strips created in InitializeComponent and is
        /// released by Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Constructor, display help, get plugin summary
        //Dialog Constructor
        internal DatabaseConfigurationDialog(SequenceContext sequenceContext,
                                             PropertyObject pluginSpecificOptions)
        {
            // The fields must be set before InitializeComponent and Localize, because Localize and
            // the icon loading below read mEngine.
            mSequenceContext = sequenceContext;
            mEngine = sequenceContext.Engine;
            mPluginSpecificOptions = pluginSpecificOptions;
            // Must run before Localize and the data copy, since both work on controls this
            // creates.
            InitializeComponent();

            // Runs while control texts still hold their designer resource keys, because those
            // texts are used as the lookup keys; loading data first would replace some of them.
            Localize();

            //Set icons 
            this.Icon = MiscHelper.GetIconFromFile(@"PropertyLoader\ViewDatabase.ico", mEngine);
            // Browse buttons share one image and drop-down buttons share another, both resolved
            // through the engine's icon folders.
            this.SQLSelectStatementBrowse.Image = MiscHelper.GetImageFromTSIconFile(@"statement.ico", mEngine);
            this.StepColNameBrowse.Image = MiscHelper.GetImageFromTSIconFile(@"statement.ico", mEngine);
            this.MaxColNameSizeButton.Image = MiscHelper.GetImageFromTSIconFile(@"NI_SequenceEditor\StepSettings\ni_sort_arrow_down.ico", mEngine);
            this.FormatBrowse.Image = MiscHelper.GetImageFromTSIconFile(@"statement.ico", mEngine);
            this.FormatButton.Image = MiscHelper.GetImageFromTSIconFile(@"NI_SequenceEditor\StepSettings\ni_sort_arrow_down.ico", mEngine);
            this.ColValueBrowse.Image = MiscHelper.GetImageFromTSIconFile(@"statement.ico", mEngine);
            this.ValueMacroButton.Image = MiscHelper.GetImageFromTSIconFile(@"NI_SequenceEditor\StepSettings\ni_sort_arrow_down.ico", mEngine);
            this.ColNameValueBrowse.Image = MiscHelper.GetImageFromTSIconFile(@"statement.ico", mEngine);
            this.StartMarkerExprBrowse.Image = MiscHelper.GetImageFromTSIconFile(@"statement.ico", mEngine);
            this.StartMarkerMacroButton.Image = MiscHelper.GetImageFromTSIconFile(@"NI_SequenceEditor\StepSettings\ni_sort_arrow_down.ico", mEngine);
            
            //Default properties
            this.UseColFilteringCheckBox.Checked = true;
            // Paste stays disabled until the clipboard holds a filter;
            // RefreshEnabledStatusOfControls turns it on after the first Copy or Cut.
            this.PasteButton.Enabled = false;

            //copy data from client to the dialog form
            CopyDataFromPropertyObjectToControl();
        }

        /// <summary>
        /// Localizes every form control from the plugin's resource section, then translates the two
        /// list-view column headers separately.
        /// </summary>
        private void Localize()
        {
            NationalInstruments.TestStand.Utility.Localizer localizer = new NationalInstruments.TestStand.Utility.Localizer(mEngine);
            localizer.LocalizeForm(this, LegacySourceConstants.SectionName, true);

            object modifier = null; // language used for resource string
            // The header's designer text, such as COL_NAME_HEADER, serves as both the resource key
            // and the fallback if no translation is found; the language out value is ignored.
            this.ColNameHeader.Text = mEngine.GetResourceString(LegacySourceConstants.SectionName, this.ColNameHeader.Text, this.ColNameHeader.Text, out modifier);
            this.ColValueHeader.Text = mEngine.GetResourceString(LegacySourceConstants.SectionName, this.ColValueHeader.Text, this.ColValueHeader.Text, out modifier);
        }

        /// <summary>
        /// Opens the engine's help topic for this dialog under a wait cursor; it is reached from
        /// the Help button and from the form's HelpRequested event.
        /// </summary>
        internal void DisplayHelp()
        {
            //memberID = ID of the help topic
            int memberID = 2824;
            using (new AutoWaitCursor())
            {
                mEngine.DisplayHelpTopic(memberID, "", "", "", "", "");
            }
        }

        /// <summary>
        /// Builds the one-line description of the current options by filling the localized
        /// DB_PLUGIN_OPTIONS_SUMMARY template, whose placeholders receive the stored select
        /// statement and step-name column in that order.
        /// </summary>
        internal string PluginSpecificOptionSummary
        {
            get
            {
                // Reads the stored options, not the text boxes, so the summary shows only what OK
                // last saved.
                string selectStatement = mPluginSpecificOptions.GetValString(LegacySourceConstants.SelectSQLStatementLookup, 0);
                string stepNameColumn = mPluginSpecificOptions.GetValString(LegacySourceConstants.StepColumnNameLookup, 0);
                object language = null;
                // The empty string passed as the default is what gets formatted if the resource
                // lookup falls back to it.
                string summary = mEngine.GetResourceString(LegacySourceConstants.SectionName, "DB_PLUGIN_OPTIONS_SUMMARY", "", out language);
                summary = string.Format(System.Globalization.CultureInfo.CurrentCulture, summary, selectStatement, stepNameColumn);
                return summary;
            }
        }

        //Handle dialog events
        private void FormHelpButton_Click(object sender, EventArgs e)
        {
            DisplayHelp();
        }

        private void DatabaseConfigurationDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            DisplayHelp();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // The copy runs under a wait cursor because it writes every field and resizes the
            // stored filter array.
            using (new AutoWaitCursor())
            {
                CopyDataFromControlToPropertyObject();
            }
            // Close runs only after the copy returns, so a throwing write leaves the dialog open.
            this.Close();
        }

        private void FormCancelButton_Click(object sender, EventArgs e)
        {
            // Closes without touching mPluginSpecificOptions, so every edit made in the dialog is
            // dropped.
            this.Close();
        }

        private void ValueMacroButton_Click(object sender, EventArgs e)
        {
            // Opens the menu just below the button's bottom-left corner.
            MarkerContextMenuStrip.Show(ValueMacroButton, new Point(0, ValueMacroButton.Height));
        }

        /// <summary>
        /// add a marker to the text box
        /// </summary>
        private void MarkerContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu item's Text is inserted as it stands, for example <File>.
            string str = e.ClickedItem.Text;
            // Three cases: an empty box gets just the marker; a box holding exactly the empty
            // literal "" gets the marker inside the quotes; any other text gets the marker
            // inserted at the caret.
            if (string.IsNullOrEmpty(ColValueTextBox.Text))
            {
                ColValueTextBox.Text = str;
            }
            else if (MiscUtil.StringEqualsIgnoreCase("\"\"", ColValueTextBox.Text))
            {
                // With the marker <File>, the box "" becomes "<File>", quotes included, so it
                // stays a string literal.
                ColValueTextBox.Text = "\"" + str + "\"";
            }
            else
            {
                // Inserting at SelectionStart leaves any selected text in place instead of
                // replacing it.
                ColValueTextBox.Text = ColValueTextBox.Text.Insert(ColValueTextBox.SelectionStart, str);
            }
        }

        /// <summary>
        /// Unchecking disables the whole filter group; checking it again also re-runs
        /// RefreshEnabledStatusOfControls so each child control matches the current list count.
        /// </summary>
        private void UseColFilteringCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (UseColFilteringCheckBox.Checked)
            {
                ValuesGroupBox.Enabled = true;
                RefreshEnabledStatusOfControls();
            }
            else
            {
                ValuesGroupBox.Enabled = false;
            }
        }
        #endregion
        #region Max Col Size Pop Up Menu
        private void MaxColNameSizeButton_Click(object sender, EventArgs e)
        {
            ColNameSizeContextMenuStrip.Show(MaxColNameSizeButton, new Point(0, MaxColNameSizeButton.Height));
        }

        private void ColNameSizeContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The Tag is parsed with the invariant culture, so an item tagged 30 sets the control
            // to 30; a Tag outside the control's 0 to 1024 range would throw when assigned.
            Int32 number = Convert.ToInt32(e.ClickedItem.Tag.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            MaxColNameSizeControl.Value = number;
        }

        #endregion
        #region Expression Browser
        private void SQLSelectStatementBrowse_Click(object sender, EventArgs e)
        {
            String exprStr;    // Expression string that was browsed
            Int32 exprType;    // Of ExprType constants: 0 for an exprssion, 1 for noninlined statement list, 2 for inlined statement list
            Int32 exprSource;  // Of BrowseSharedExprSource constants
            // Opens the engine's expression browser seeded with the box's current text and the
            // sequence context; only the returned expression is used, and exprType and exprSource
            // are ignored.
            Boolean selectIsOK = mEngine.DisplayBrowseExprDialogEx("", mSequenceContext.AsPropertyObject(), SQLSelectStatementTextBox.Text,
                            0, 0, "", 0, out exprStr, out exprType, out exprSource);
            // On cancel the box keeps its old text; on OK its whole content is replaced by the
            // browsed expression.
            if (selectIsOK)
            {
                this.SQLSelectStatementTextBox.Text = exprStr;
            }
        }

        private void StepColNameBrowse_Click(object sender, EventArgs e)
        {
            String exprStr;    // Expression string that was browsed
            Int32 exprType;    // Of ExprType constants: 0 for an exprssion, 1 for noninlined statement list, 2 for inlined statement list
            Int32 exprSource;  // Of BrowseSharedExprSource constants
            // Same browse pattern as the select-statement box, applied to the step-name column
            // box.
            Boolean selectIsOK = mEngine.DisplayBrowseExprDialogEx("", mSequenceContext.AsPropertyObject(), StepColNameTextBox.Text,
                            0, 0, "", 0, out exprStr, out exprType, out exprSource);
            if (selectIsOK)
            {
                this.StepColNameTextBox.Text = exprStr;
            }
        }

        private void ColNameValueBrowse_Click(object sender, EventArgs e)
        {
            String exprStr;    // Expression string that was browsed
            Int32 exprType;    // Of ExprType constants: 0 for an exprssion, 1 for noninlined statement list, 2 for inlined statement list
            Int32 exprSource;  // Of BrowseSharedExprSource constants
            // Assigning the browsed text raises ColNameValueTextBox_TextChanged, which stores it
            // in the selected filter and its row.
            Boolean selectIsOK = mEngine.DisplayBrowseExprDialogEx("", mSequenceContext.AsPropertyObject(), this.ColNameValueTextBox.Text,
                            0, 0, "", 0, out exprStr, out exprType, out exprSource);
            if (selectIsOK)
            {
                this.ColNameValueTextBox.Text = exprStr;
            }

        }

        private void ColValueBrowse_Click(object sender, EventArgs e)
        {
            String exprStr;    // Expression string that was browsed
            Int32 exprType;    // Of ExprType constants: 0 for an exprssion, 1 for noninlined statement list, 2 for inlined statement list
            Int32 exprSource;  // Of BrowseSharedExprSource constants
            // The new text reaches the selected filter through ColValueTextBox_TextChanged.
            Boolean selectIsOK = mEngine.DisplayBrowseExprDialogEx("", mSequenceContext.AsPropertyObject(), this.ColValueTextBox.Text,
                            0, 0, "", 0, out exprStr, out exprType, out exprSource);
            if (selectIsOK)
            {
                this.ColValueTextBox.Text = exprStr;
            }
        }

        private void FormatBrowse_Click(object sender, EventArgs e)
        {
            String exprStr;    // Expression string that was browsed
            Int32 exprType;    // Of ExprType constants: 0 for an exprssion, 1 for noninlined statement list, 2 for inlined statement list
            Int32 exprSource;  // Of BrowseSharedExprSource constants
            // The new text reaches the selected filter through FormatTextBox_TextChanged.
            Boolean selectIsOK = mEngine.DisplayBrowseExprDialogEx("", mSequenceContext.AsPropertyObject(), this.FormatTextBox.Text,
                            0, 0, "", 0, out exprStr, out exprType, out exprSource);
            if (selectIsOK)
            {
                this.FormatTextBox.Text = exprStr;
            }
        }
        #endregion
        #region Inserting Markers
        private void FormatButton_Click(object sender, EventArgs e)
        {
            // Opens the format-token menu just below the button.
            FormatContextMenuStrip.Show(FormatButton, new Point(0, FormatButton.Height));
        }

        /// <summary>
        /// add a marker to the text box
        /// </summary>
        private void FormatContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Uses the Tag, the raw token such as mm/dd/yyyy, rather than the sample text the menu
            // shows.
            string str = e.ClickedItem.Tag.ToString();
            // Same three cases as the value box: empty gets the token, the literal "" gets the
            // token inside quotes, anything else gets it at the caret.
            if (string.IsNullOrEmpty(FormatTextBox.Text))
            {
                FormatTextBox.Text = str;
            }
            else if (MiscUtil.StringEqualsIgnoreCase("\"\"", FormatTextBox.Text))
            {
                FormatTextBox.Text = "\"" + str + "\"";
            }
            else
            {
                FormatTextBox.Text = FormatTextBox.Text.Insert(FormatTextBox.SelectionStart, str);
            }
        }
        #endregion
        #region Col Filter List View
        /// <summary>
        /// The list view raises this for each row whose selection changes, so after one click the
        /// index ends on the last row reported, which is the newly selected one.
        /// </summary>
        private void ColFilterListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // The index is set before the boxes are filled, so the TextChanged handlers triggered
            // by the next three lines write back into this same row and not the previously
            // selected one.
            mSelectedIndexInColFilter = e.ItemIndex;
            ColNameValueTextBox.Text = mColFilterList[mSelectedIndexInColFilter].ColName;
            ColValueTextBox.Text = mColFilterList[mSelectedIndexInColFilter].ColValue;
            FormatTextBox.Text = mColFilterList[mSelectedIndexInColFilter].Format;
        }
        #endregion
        #region NEW、CUT、COPY、PASTE
        /// <summary>
        /// Creates a new ColFilter and insert it right below the selected ColFilter
        /// </summary>
        private void NewButton_Click(object sender, EventArgs e)
        {
            // The new row shows "" as its name and an empty value, matching what the ColFilter
            // constructed below holds for display.
            ListViewItem newListViewItemToBeInserted = new ListViewItem("\"\"");
            newListViewItemToBeInserted.SubItems.Add("");
            // With row 2 selected the new filter goes to index 3; with nothing selected (-1) it
            // goes to index 0.
            ColFilterListView.Items.Insert(mSelectedIndexInColFilter + 1, newListViewItemToBeInserted);
            // Inserted at the same index as the list-view row to keep both collections aligned.
            this.mColFilterList.Insert(mSelectedIndexInColFilter + 1, new ColFilter());
            // Selecting the new row runs ColFilterListView_ItemSelectionChanged, which moves the
            // index onto it and loads its defaults into the edit boxes.
            ColFilterListView.Items[mSelectedIndexInColFilter + 1].Selected = true;
            //Item 'SelectedIndexChanged' event will be fired only when the new row is selected.
            RefreshEnabledStatusOfControls();
        }

        private void CopyButton_Click(object sender, EventArgs e)
        {
            // Copies the selected filter; the clipboard never shares an object with the list.
            mClipBoardColFilter = new ColFilter(mColFilterList[mSelectedIndexInColFilter]);
            RefreshEnabledStatusOfControls();
        }

        /// <summary>
        /// Copy the current ColFilter, then delete it.
        /// Selected stay on the current row, if there are any rows left.
        /// Any leftover rows will be selected.
        /// If no rows are left, the text boxes should be cleared and disabled.
        /// </summary>
        private void CutButton_Click(object sender, EventArgs e)
        {
            // Cut picks the row that stays selected before removing anything, because the
            // list-view selection must move off the row about to go.
            int oldSelectedIndex = mSelectedIndexInColFilter;
            int newSelectedIndex = -1;
            // Removing the only row leaves an empty list, so no row is selected and the index
            // becomes -1.
            if (mColFilterList.Count == 1)
            {
                //which means there will be zero element after this action, so set this value will rest the GUI
                newSelectedIndex = -1;
            }
            else if (mColFilterList.Count - 1 > mSelectedIndexInColFilter)
            {
                // With 3 rows and row 1 selected, row 2 is selected now; after row 1 is removed,
                // that row becomes index 1, which is why the new index equals the old one.
                newSelectedIndex = mSelectedIndexInColFilter;
                //select the element right below the one selected now
                ColFilterListView.Items[mSelectedIndexInColFilter + 1].Selected = true;
            }
            else
            {
                // With 3 rows and the last row (2) selected, row 1 is selected and stays at index
                // 1 after row 2 is removed.
                newSelectedIndex = mSelectedIndexInColFilter - 1;
                //select the element above the one selected now
                ColFilterListView.Items[mSelectedIndexInColFilter - 1].Selected = true;
            }
            // Taken after the selection change, but from oldSelectedIndex, so the clipboard gets
            // the row being cut, not the newly selected one.
            mClipBoardColFilter = new ColFilter(mColFilterList[oldSelectedIndex]);
            ColFilterListView.Items.RemoveAt(oldSelectedIndex);
            mColFilterList.RemoveAt(oldSelectedIndex);
            // Overrides the index the selection handler set before the removal shifted the rows;
            // it must precede the refresh so that, when the list becomes empty, clearing the boxes
            // finds -1 and writes nothing back.
            mSelectedIndexInColFilter = newSelectedIndex;
            RefreshEnabledStatusOfControls();
        }

        private void PasteButton_Click(object sender, EventArgs e)
        {
            // The clipboard's name and value build the visible row, and a fresh copy goes into the
            // list, so pasting twice gives two independent filters.
            ListViewItem newListViewItemToBeInserted = new ListViewItem(mClipBoardColFilter.ColName);
            newListViewItemToBeInserted.SubItems.Add(mClipBoardColFilter.ColValue);
            // Pastes below the selected row, or at the top when nothing is selected.
            ColFilterListView.Items.Insert(mSelectedIndexInColFilter + 1, newListViewItemToBeInserted);
            mColFilterList.Insert(mSelectedIndexInColFilter + 1, new ColFilter(mClipBoardColFilter));
            ColFilterListView.Items[mSelectedIndexInColFilter + 1].Selected = true;
            RefreshEnabledStatusOfControls();
        }

        /// <summary>
        /// For each controls, check if each control 
        /// should be enabled and fill data in it
        /// </summary>
        private void RefreshEnabledStatusOfControls()
        {
            // Paste is only ever switched on here, once the clipboard holds a filter.
            if (mClipBoardColFilter != null)
            {
                PasteButton.Enabled = true;
            }
            // With no filters, the row-editing controls are disabled and the boxes are emptied;
            // with at least one, they are all enabled.
            if (mColFilterList.Count == 0)
            {
                CopyButton.Enabled = false;
                CutButton.Enabled = false;

                ColNameValueTextBox.Enabled = false;
                ColNameValueTextBox.Text = "";

                ColValueTextBox.Enabled = false;
                ColValueTextBox.Text = "";

                FormatTextBox.Enabled = false;
                FormatTextBox.Text = "";

                ColNameValueBrowse.Enabled = false;
                ColValueBrowse.Enabled = false;

                ValueMacroButton.Enabled = false;

                FormatButton.Enabled = false;
                FormatBrowse.Enabled = false;
            }
            else
            {
                CopyButton.Enabled = true;
                CutButton.Enabled = true;

                ColNameValueTextBox.Enabled = true;
                ColValueTextBox.Enabled = true;
                FormatTextBox.Enabled = true;

                ColNameValueBrowse.Enabled = true;
                ColValueBrowse.Enabled = true;

                ValueMacroButton.Enabled = true;

                FormatButton.Enabled = true;
                FormatBrowse.Enabled = true;
            }
        }
        #endregion
        #region Item text changed
        /// <summary>
        /// Writes the edited name into both the selected ColFilter and the first column of its row;
        /// it does nothing while no row is selected.
        /// </summary>
        private void ColNameValueTextBox_TextChanged(object sender, EventArgs e)
        {
            if (mSelectedIndexInColFilter != -1)
            {
                mColFilterList[mSelectedIndexInColFilter].ColName = ColNameValueTextBox.Text;
                ColFilterListView.Items[mSelectedIndexInColFilter].Text = ColNameValueTextBox.Text;
            }
        }

        //edit ColValue simultaneously with what is known in mColFilterList and ColFilterListView
        private void ColValueTextBox_TextChanged(object sender, EventArgs e)
        {
            if (mSelectedIndexInColFilter != -1)
            {
                mColFilterList[mSelectedIndexInColFilter].ColValue = ColValueTextBox.Text;
                // SubItems[1] is the value column created when each row is built.
                ColFilterListView.Items[mSelectedIndexInColFilter].SubItems[1].Text = ColValueTextBox.Text;
            }
        }

        /// <summary>
        /// Format is stored only in the ColFilter because the list view has no format column.
        /// </summary>
        private void FormatTextBox_TextChanged(object sender, EventArgs e)
        {
            if (mSelectedIndexInColFilter != -1)
            {
                mColFilterList[mSelectedIndexInColFilter].Format = FormatTextBox.Text;
            }
        }
        #endregion
        #region Copy data between control and property object
        /// <summary>
        /// Copy PluginSpecificOption to the GUI controls,
        /// so when they reopen the dialog, they can see their previous settings
        /// </summary>
        private void CopyDataFromPropertyObjectToControl()
        {
            // Each option is read with option flag 0 and copied into its control; the order does
            // not matter for these scalar fields.
            string selectSQLStatement = mPluginSpecificOptions.GetValString(LegacySourceConstants.SelectSQLStatementLookup, 0);
            SQLSelectStatementTextBox.Text = selectSQLStatement;

            string stepNameColumn = mPluginSpecificOptions.GetValString(LegacySourceConstants.StepColumnNameLookup, 0);
            StepColNameTextBox.Text = stepNameColumn;

            // The stored number is truncated to int; a value outside the control's 0 to 1024 range
            // would throw on assignment.
            int maxColumnSize = (int)mPluginSpecificOptions.GetValNumber(LegacySourceConstants.MaxColumnSizeLookup, 0);
            MaxColNameSizeControl.Value = maxColumnSize;

            bool appendTypeName = mPluginSpecificOptions.GetValBoolean(LegacySourceConstants.AppendTypeNameLookup, 0);
            AppendDataTypeCheckBox.Checked = appendTypeName;

            // The column list is an array of objects whose name, value and format fields each
            // become one ColFilter and one list-view row, added in array order.
            PropertyObject colFilterCollection = mPluginSpecificOptions.GetPropertyObject(LegacySourceConstants.ColumnListLookup, 0);
            int colFilterLength = colFilterCollection.GetNumElements();

            for (int i = 0; i < colFilterLength; i++)
            {
                PropertyObject item = colFilterCollection.GetPropertyObjectByOffset(i, 0);
                string colName = item.GetValString(LegacySourceConstants.ColumnNameInColumnListLookup, 0);
                string colValue = item.GetValString(LegacySourceConstants.ColumnValueInColumnListLookup, 0);
                string colFormat = item.GetValString(LegacySourceConstants.FormatInColumnListLookup, 0);
                ColFilter colFilter = new ColFilter(colName, colValue, colFormat);
                mColFilterList.Add(colFilter);
                ListViewItem newListViewItem = new ListViewItem(colName);
                newListViewItem.SubItems.Add(colValue);
                ColFilterListView.Items.Add(newListViewItem);
            }
            // Selecting the first row runs the selection handler, which sets the index to 0 and
            // fills the edit boxes; an empty array leaves the index at -1.
            if (colFilterLength != 0)
            {
                ColFilterListView.Items[0].Selected = true;
                //Even when there are elements, just like above, when we do this. 
                //The SelectedIndexChanged will be fired only when there is an actual change. 
            }
            // Refreshes after the list is built, since the CheckedChanged handler below runs only
            // if the stored flag differs from the constructor's default of checked.
            RefreshEnabledStatusOfControls();

            bool filterUsingColList = mPluginSpecificOptions.GetValBoolean(LegacySourceConstants.FilterUsingColumnListLookup, 0);
            // If the stored flag is false, the change from the default raises CheckedChanged and
            // disables the whole filter group.
            UseColFilteringCheckBox.Checked = filterUsingColList;
        }

        /// <summary>
        /// Copy all the data from GUI controls to PluginSpecificOption
        /// </summary>
        private void CopyDataFromControlToPropertyObject()
        {
            // Every field is written whether or not it changed, so OK always stores the complete
            // state of the dialog.
            mPluginSpecificOptions.SetValString(LegacySourceConstants.SelectSQLStatementLookup, 0, SQLSelectStatementTextBox.Text);
            mPluginSpecificOptions.SetValString(LegacySourceConstants.StepColumnNameLookup, 0, StepColNameTextBox.Text);
            // The control's decimal value is stored as an int, so it is always whole.
            mPluginSpecificOptions.SetValNumber(LegacySourceConstants.MaxColumnSizeLookup, 0, (int)MaxColNameSizeControl.Value);
            mPluginSpecificOptions.SetValBoolean(LegacySourceConstants.AppendTypeNameLookup, 0, AppendDataTypeCheckBox.Checked);
            mPluginSpecificOptions.SetValBoolean(LegacySourceConstants.FilterUsingColumnListLookup, 0, UseColFilteringCheckBox.Checked);
            PropertyObject colFilterCollection = mPluginSpecificOptions.GetPropertyObject(LegacySourceConstants.ColumnListLookup, 0);
            // Resizing to the list's count first drops stored entries beyond it and makes room for
            // new ones, so the loop can address each index directly.
            colFilterCollection.SetNumElements(mColFilterList.Count, 0);
            for (int i = 0; i < mColFilterList.Count; i++)
            {
                PropertyObject item = colFilterCollection.GetPropertyObjectByOffset(i, 0);
                // The stored array takes the list's order, which is also the order shown in the
                // list view.
                item.SetValString(LegacySourceConstants.ColumnNameInColumnListLookup, 0, mColFilterList[i].ColName);
                item.SetValString(LegacySourceConstants.ColumnValueInColumnListLookup, 0, mColFilterList[i].ColValue);
                item.SetValString(LegacySourceConstants.FormatInColumnListLookup, 0, mColFilterList[i].Format);
            }
        }
        #endregion
        //--------------------------Boilerplate--------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal; base.Dispose runs in both
            // cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseConfigurationDialog));
            this.SqlSelectStatementLabel = new System.Windows.Forms.Label();
            this.SQLSelectStatementTextBox = new System.Windows.Forms.TextBox();
            this.SQLSelectStatementBrowse = new System.Windows.Forms.Button();
            this.StepColNameBrowse = new System.Windows.Forms.Button();
            this.StepColNameTextBox = new System.Windows.Forms.TextBox();
            this.StepColNameLabel = new System.Windows.Forms.Label();
            this.AppendDataTypeCheckBox = new System.Windows.Forms.CheckBox();
            this.MaxColNameSizeButton = new System.Windows.Forms.Button();
            this.MaxColNameSizeLabel = new System.Windows.Forms.Label();
            this.MaxColNameSizeControl = new System.Windows.Forms.NumericUpDown();
            this.UseColFilteringCheckBox = new System.Windows.Forms.CheckBox();
            this.ValuesGroupBox = new System.Windows.Forms.GroupBox();
            this.FormatBrowse = new System.Windows.Forms.Button();
            this.FormatButton = new System.Windows.Forms.Button();
            this.FormatTextBox = new System.Windows.Forms.TextBox();
            this.FormatLabel = new System.Windows.Forms.Label();
            this.ColValueBrowse = new System.Windows.Forms.Button();
            this.ValueMacroButton = new System.Windows.Forms.Button();
            this.ColValueTextBox = new System.Windows.Forms.TextBox();
            this.ValueLabel = new System.Windows.Forms.Label();
            this.ColNameValueBrowse = new System.Windows.Forms.Button();
            this.StartMarkerExprBrowse = new System.Windows.Forms.Button();
            this.StartMarkerMacroButton = new System.Windows.Forms.Button();
            this.ColNameValueTextBox = new System.Windows.Forms.TextBox();
            this.ColNameValueLabel = new System.Windows.Forms.Label();
            this.PasteButton = new System.Windows.Forms.Button();
            this.CutButton = new System.Windows.Forms.Button();
            this.CopyButton = new System.Windows.Forms.Button();
            this.NewButton = new System.Windows.Forms.Button();
            this.ColFilterListView = new System.Windows.Forms.ListView();
            this.ColNameHeader = new System.Windows.Forms.ColumnHeader();
            this.ColValueHeader = new System.Windows.Forms.ColumnHeader();
            this.FormHelpButton = new System.Windows.Forms.Button();
            this.FormCancelButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.MarkerContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FormatContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mmddyyyyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tuesdayJune11999DdddMmmmDYyyyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aMhhmmssAMPMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shortDateFormatGDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shortDateAndTimeFormatGDTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.longDateFormatGLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.longDateAndTimeFormatGLTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeFormatGTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uSFormatUSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monthNumber3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.month3LettersMarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monthFullNameMarchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dayNumber5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dayOfWeekTueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dayOfWeekTuesdayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.year2digit99ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.year4digit1999ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hourOfDay05ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.minuteOfHour57ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.secondsInMinute451234356ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aMOrPMAMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ColNameSizeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.accessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sQLServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oracleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.MaxColNameSizeControl)).BeginInit();
            this.ValuesGroupBox.SuspendLayout();
            this.MarkerContextMenuStrip.SuspendLayout();
            this.FormatContextMenuStrip.SuspendLayout();
            this.ColNameSizeContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // SqlSelectStatementLabel
            // 
            this.SqlSelectStatementLabel.AutoSize = true;
            this.SqlSelectStatementLabel.Location = new System.Drawing.Point(12, 19);
            this.SqlSelectStatementLabel.Name = "SqlSelectStatementLabel";
            this.SqlSelectStatementLabel.Size = new System.Drawing.Size(186, 13);
            this.SqlSelectStatementLabel.TabIndex = 0;
            this.SqlSelectStatementLabel.Text = "SQL_SELECT_STATEMENT_LABEL";
            // 
            // SQLSelectStatementTextBox
            // 
            this.SQLSelectStatementTextBox.Location = new System.Drawing.Point(228, 16);
            this.SQLSelectStatementTextBox.Name = "SQLSelectStatementTextBox";
            this.SQLSelectStatementTextBox.Size = new System.Drawing.Size(206, 20);
            this.SQLSelectStatementTextBox.TabIndex = 1;
            // 
            // SQLSelectStatementBrowse
            // 
            this.SQLSelectStatementBrowse.Location = new System.Drawing.Point(440, 15);
            this.SQLSelectStatementBrowse.Name = "SQLSelectStatementBrowse";
            this.SQLSelectStatementBrowse.Size = new System.Drawing.Size(25, 21);
            this.SQLSelectStatementBrowse.TabIndex = 2;
            this.SQLSelectStatementBrowse.UseVisualStyleBackColor = true;
            this.SQLSelectStatementBrowse.Click += new System.EventHandler(this.SQLSelectStatementBrowse_Click);
            // 
            // StepColNameBrowse
            // 
            this.StepColNameBrowse.Location = new System.Drawing.Point(440, 52);
            this.StepColNameBrowse.Name = "StepColNameBrowse";
            this.StepColNameBrowse.Size = new System.Drawing.Size(25, 21);
            this.StepColNameBrowse.TabIndex = 5;
            this.StepColNameBrowse.UseVisualStyleBackColor = true;
            this.StepColNameBrowse.Click += new System.EventHandler(this.StepColNameBrowse_Click);
            // 
            // StepColNameTextBox
            // 
            this.StepColNameTextBox.Location = new System.Drawing.Point(228, 53);
            this.StepColNameTextBox.Name = "StepColNameTextBox";
            this.StepColNameTextBox.Size = new System.Drawing.Size(206, 20);
            this.StepColNameTextBox.TabIndex = 4;
            // 
            // StepColNameLabel
            // 
            this.StepColNameLabel.AutoSize = true;
            this.StepColNameLabel.Location = new System.Drawing.Point(12, 56);
            this.StepColNameLabel.Name = "StepColNameLabel";
            this.StepColNameLabel.Size = new System.Drawing.Size(138, 13);
            this.StepColNameLabel.TabIndex = 3;
            this.StepColNameLabel.Text = "STEP_COL_NAME_LABEL";
            // 
            // AppendDataTypeCheckBox
            // 
            this.AppendDataTypeCheckBox.AutoSize = true;
            this.AppendDataTypeCheckBox.Location = new System.Drawing.Point(15, 123);
            this.AppendDataTypeCheckBox.Name = "AppendDataTypeCheckBox";
            this.AppendDataTypeCheckBox.Size = new System.Drawing.Size(189, 17);
            this.AppendDataTypeCheckBox.TabIndex = 9;
            this.AppendDataTypeCheckBox.Text = "APPEND_TYPE_TO_COL_NAME";
            this.AppendDataTypeCheckBox.UseVisualStyleBackColor = true;
            // 
            // MaxColNameSizeButton
            // 
            this.MaxColNameSizeButton.Location = new System.Drawing.Point(440, 85);
            this.MaxColNameSizeButton.Name = "MaxColNameSizeButton";
            this.MaxColNameSizeButton.Size = new System.Drawing.Size(21, 19);
            this.MaxColNameSizeButton.TabIndex = 8;
            this.MaxColNameSizeButton.UseVisualStyleBackColor = true;
            this.MaxColNameSizeButton.Click += new System.EventHandler(this.MaxColNameSizeButton_Click);
            // 
            // MaxColNameSizeLabel
            // 
            this.MaxColNameSizeLabel.AutoSize = true;
            this.MaxColNameSizeLabel.Location = new System.Drawing.Point(12, 91);
            this.MaxColNameSizeLabel.Name = "MaxColNameSizeLabel";
            this.MaxColNameSizeLabel.Size = new System.Drawing.Size(124, 13);
            this.MaxColNameSizeLabel.TabIndex = 6;
            this.MaxColNameSizeLabel.Text = "MAX_COL_NAME_SIZE";
            // 
            // MaxColNameSizeControl
            // 
            this.MaxColNameSizeControl.Location = new System.Drawing.Point(228, 85);
            this.MaxColNameSizeControl.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.MaxColNameSizeControl.Name = "MaxColNameSizeControl";
            this.MaxColNameSizeControl.Size = new System.Drawing.Size(206, 20);
            this.MaxColNameSizeControl.TabIndex = 7;
            // 
            // UseColFilteringCheckBox
            // 
            this.UseColFilteringCheckBox.AutoSize = true;
            this.UseColFilteringCheckBox.Location = new System.Drawing.Point(15, 149);
            this.UseColFilteringCheckBox.Name = "UseColFilteringCheckBox";
            this.UseColFilteringCheckBox.Size = new System.Drawing.Size(137, 17);
            this.UseColFilteringCheckBox.TabIndex = 10;
            this.UseColFilteringCheckBox.Text = "USE_COL_FILTERING";
            this.UseColFilteringCheckBox.UseVisualStyleBackColor = true;
            this.UseColFilteringCheckBox.CheckedChanged += new System.EventHandler(this.UseColFilteringCheckBox_CheckedChanged);
            // 
            // ValuesGroupBox
            // 
            this.ValuesGroupBox.Controls.Add(this.FormatBrowse);
            this.ValuesGroupBox.Controls.Add(this.FormatButton);
            this.ValuesGroupBox.Controls.Add(this.FormatTextBox);
            this.ValuesGroupBox.Controls.Add(this.FormatLabel);
            this.ValuesGroupBox.Controls.Add(this.ColValueBrowse);
            this.ValuesGroupBox.Controls.Add(this.ValueMacroButton);
            this.ValuesGroupBox.Controls.Add(this.ColValueTextBox);
            this.ValuesGroupBox.Controls.Add(this.ValueLabel);
            this.ValuesGroupBox.Controls.Add(this.ColNameValueBrowse);
            this.ValuesGroupBox.Controls.Add(this.StartMarkerExprBrowse);
            this.ValuesGroupBox.Controls.Add(this.StartMarkerMacroButton);
            this.ValuesGroupBox.Controls.Add(this.ColNameValueTextBox);
            this.ValuesGroupBox.Controls.Add(this.ColNameValueLabel);
            this.ValuesGroupBox.Controls.Add(this.PasteButton);
            this.ValuesGroupBox.Controls.Add(this.CutButton);
            this.ValuesGroupBox.Controls.Add(this.CopyButton);
            this.ValuesGroupBox.Controls.Add(this.NewButton);
            this.ValuesGroupBox.Controls.Add(this.ColFilterListView);
            this.ValuesGroupBox.Location = new System.Drawing.Point(15, 182);
            this.ValuesGroupBox.Name = "ValuesGroupBox";
            this.ValuesGroupBox.Size = new System.Drawing.Size(450, 305);
            this.ValuesGroupBox.TabIndex = 11;
            this.ValuesGroupBox.TabStop = false;
            this.ValuesGroupBox.Text = "VALUES";
            // 
            // FormatBrowse
            // 
            this.FormatBrowse.Location = new System.Drawing.Point(419, 273);
            this.FormatBrowse.Name = "FormatBrowse";
            this.FormatBrowse.Size = new System.Drawing.Size(25, 21);
            this.FormatBrowse.TabIndex = 16;
            this.FormatBrowse.UseVisualStyleBackColor = true;
            this.FormatBrowse.Click += new System.EventHandler(this.FormatBrowse_Click);
            // 
            // FormatButton
            // 
            this.FormatButton.Location = new System.Drawing.Point(394, 274);
            this.FormatButton.Name = "FormatButton";
            this.FormatButton.Size = new System.Drawing.Size(21, 19);
            this.FormatButton.TabIndex = 15;
            this.FormatButton.UseVisualStyleBackColor = true;
            this.FormatButton.Click += new System.EventHandler(this.FormatButton_Click);
            // 
            // FormatTextBox
            // 
            this.FormatTextBox.Location = new System.Drawing.Point(158, 275);
            this.FormatTextBox.Name = "FormatTextBox";
            this.FormatTextBox.Size = new System.Drawing.Size(237, 20);
            this.FormatTextBox.TabIndex = 14;
            this.FormatTextBox.TextChanged += new System.EventHandler(this.FormatTextBox_TextChanged);
            // 
            // FormatLabel
            // 
            this.FormatLabel.AutoSize = true;
            this.FormatLabel.Location = new System.Drawing.Point(7, 278);
            this.FormatLabel.Name = "FormatLabel";
            this.FormatLabel.Size = new System.Drawing.Size(91, 13);
            this.FormatLabel.TabIndex = 13;
            this.FormatLabel.Text = "FORMAT_LABEL";
            // 
            // ColValueBrowse
            // 
            this.ColValueBrowse.Location = new System.Drawing.Point(419, 237);
            this.ColValueBrowse.Name = "ColValueBrowse";
            this.ColValueBrowse.Size = new System.Drawing.Size(25, 21);
            this.ColValueBrowse.TabIndex = 12;
            this.ColValueBrowse.UseVisualStyleBackColor = true;
            this.ColValueBrowse.Click += new System.EventHandler(this.ColValueBrowse_Click);
            // 
            // ValueMacroButton
            // 
            this.ValueMacroButton.Location = new System.Drawing.Point(394, 238);
            this.ValueMacroButton.Name = "ValueMacroButton";
            this.ValueMacroButton.Size = new System.Drawing.Size(21, 19);
            this.ValueMacroButton.TabIndex = 11;
            this.ValueMacroButton.UseVisualStyleBackColor = true;
            this.ValueMacroButton.Click += new System.EventHandler(this.ValueMacroButton_Click);
            // 
            // ColValueTextBox
            // 
            this.ColValueTextBox.Location = new System.Drawing.Point(158, 239);
            this.ColValueTextBox.Name = "ColValueTextBox";
            this.ColValueTextBox.Size = new System.Drawing.Size(237, 20);
            this.ColValueTextBox.TabIndex = 10;
            this.ColValueTextBox.TextChanged += new System.EventHandler(this.ColValueTextBox_TextChanged);
            // 
            // ValueLabel
            // 
            this.ValueLabel.AutoSize = true;
            this.ValueLabel.Location = new System.Drawing.Point(7, 242);
            this.ValueLabel.Name = "ValueLabel";
            this.ValueLabel.Size = new System.Drawing.Size(81, 13);
            this.ValueLabel.TabIndex = 9;
            this.ValueLabel.Text = "VALUE_LABEL";
            // 
            // ColNameValueBrowse
            // 
            this.ColNameValueBrowse.Location = new System.Drawing.Point(419, 206);
            this.ColNameValueBrowse.Name = "ColNameValueBrowse";
            this.ColNameValueBrowse.Size = new System.Drawing.Size(25, 21);
            this.ColNameValueBrowse.TabIndex = 8;
            this.ColNameValueBrowse.UseVisualStyleBackColor = true;
            this.ColNameValueBrowse.Click += new System.EventHandler(this.ColNameValueBrowse_Click);
            // 
            // StartMarkerExprBrowse
            // 
            this.StartMarkerExprBrowse.Location = new System.Drawing.Point(500, 203);
            this.StartMarkerExprBrowse.Name = "StartMarkerExprBrowse";
            this.StartMarkerExprBrowse.Size = new System.Drawing.Size(25, 21);
            this.StartMarkerExprBrowse.TabIndex = 9;
            this.StartMarkerExprBrowse.UseVisualStyleBackColor = true;
            // 
            // StartMarkerMacroButton
            // 
            this.StartMarkerMacroButton.Location = new System.Drawing.Point(472, 203);
            this.StartMarkerMacroButton.Name = "StartMarkerMacroButton";
            this.StartMarkerMacroButton.Size = new System.Drawing.Size(21, 19);
            this.StartMarkerMacroButton.TabIndex = 8;
            this.StartMarkerMacroButton.UseVisualStyleBackColor = true;
            // 
            // ColNameValueTextBox
            // 
            this.ColNameValueTextBox.Location = new System.Drawing.Point(158, 208);
            this.ColNameValueTextBox.Name = "ColNameValueTextBox";
            this.ColNameValueTextBox.Size = new System.Drawing.Size(255, 20);
            this.ColNameValueTextBox.TabIndex = 7;
            this.ColNameValueTextBox.TextChanged += new System.EventHandler(this.ColNameValueTextBox_TextChanged);
            // 
            // ColNameValueLabel
            // 
            this.ColNameValueLabel.AutoSize = true;
            this.ColNameValueLabel.Location = new System.Drawing.Point(7, 211);
            this.ColNameValueLabel.Name = "ColNameValueLabel";
            this.ColNameValueLabel.Size = new System.Drawing.Size(145, 13);
            this.ColNameValueLabel.TabIndex = 6;
            this.ColNameValueLabel.Text = "COL_NAME_VALUE_LABEL";
            // 
            // PasteButton
            // 
            this.PasteButton.Location = new System.Drawing.Point(368, 134);
            this.PasteButton.Name = "PasteButton";
            this.PasteButton.Size = new System.Drawing.Size(76, 24);
            this.PasteButton.TabIndex = 5;
            this.PasteButton.Text = "PASTE";
            this.PasteButton.UseVisualStyleBackColor = true;
            this.PasteButton.Click += new System.EventHandler(this.PasteButton_Click);
            // 
            // CutButton
            // 
            this.CutButton.Location = new System.Drawing.Point(368, 104);
            this.CutButton.Name = "CutButton";
            this.CutButton.Size = new System.Drawing.Size(76, 24);
            this.CutButton.TabIndex = 4;
            this.CutButton.Text = "CUT";
            this.CutButton.UseVisualStyleBackColor = true;
            this.CutButton.Click += new System.EventHandler(this.CutButton_Click);
            // 
            // CopyButton
            // 
            this.CopyButton.Location = new System.Drawing.Point(368, 74);
            this.CopyButton.Name = "CopyButton";
            this.CopyButton.Size = new System.Drawing.Size(76, 24);
            this.CopyButton.TabIndex = 3;
            this.CopyButton.Text = "COPY";
            this.CopyButton.UseVisualStyleBackColor = true;
            this.CopyButton.Click += new System.EventHandler(this.CopyButton_Click);
            // 
            // NewButton
            // 
            this.NewButton.Location = new System.Drawing.Point(368, 44);
            this.NewButton.Name = "NewButton";
            this.NewButton.Size = new System.Drawing.Size(76, 24);
            this.NewButton.TabIndex = 2;
            this.NewButton.Text = "NEW";
            this.NewButton.UseVisualStyleBackColor = true;
            this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
            // 
            // ColFilterListView
            // 
            this.ColFilterListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColNameHeader,
            this.ColValueHeader});
            this.ColFilterListView.FullRowSelect = true;
            this.ColFilterListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ColFilterListView.HideSelection = false;
            this.ColFilterListView.Location = new System.Drawing.Point(6, 19);
            this.ColFilterListView.MultiSelect = false;
            this.ColFilterListView.Name = "ColFilterListView";
            this.ColFilterListView.Size = new System.Drawing.Size(356, 168);
            this.ColFilterListView.TabIndex = 1;
            this.ColFilterListView.UseCompatibleStateImageBehavior = false;
            this.ColFilterListView.View = System.Windows.Forms.View.Details;
            this.ColFilterListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ColFilterListView_ItemSelectionChanged);
            // 
            // ColNameHeader
            // 
            this.ColNameHeader.Text = "COL_NAME_HEADER";
            this.ColNameHeader.Width = 159;
            // 
            // ColValueHeader
            // 
            this.ColValueHeader.Text = "COL_VALUE_HEADER";
            this.ColValueHeader.Width = 121;
            // 
            // FormHelpButton
            // 
            this.FormHelpButton.Location = new System.Drawing.Point(12, 504);
            this.FormHelpButton.Name = "FormHelpButton";
            this.FormHelpButton.Size = new System.Drawing.Size(76, 24);
            this.FormHelpButton.TabIndex = 12;
            this.FormHelpButton.Text = "HELP";
            this.FormHelpButton.UseVisualStyleBackColor = true;
            this.FormHelpButton.Click += new System.EventHandler(this.FormHelpButton_Click);
            // 
            // FormCancelButton
            // 
            this.FormCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.FormCancelButton.Location = new System.Drawing.Point(389, 504);
            this.FormCancelButton.Name = "FormCancelButton";
            this.FormCancelButton.Size = new System.Drawing.Size(76, 24);
            this.FormCancelButton.TabIndex = 14;
            this.FormCancelButton.Text = "CANCEL";
            this.FormCancelButton.UseVisualStyleBackColor = true;
            this.FormCancelButton.Click += new System.EventHandler(this.FormCancelButton_Click);
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(307, 504);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(76, 24);
            this.OkButton.TabIndex = 13;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // MarkerContextMenuStrip
            // 
            this.MarkerContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.sequenceToolStripMenuItem});
            this.MarkerContextMenuStrip.Name = "StartMarkerContextMenuStrip";
            this.MarkerContextMenuStrip.Size = new System.Drawing.Size(142, 48);
            this.MarkerContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MarkerContextMenuStrip_ItemClicked);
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
            // FormatContextMenuStrip
            // 
            this.FormatContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmddyyyyToolStripMenuItem,
            this.tuesdayJune11999DdddMmmmDYyyyToolStripMenuItem,
            this.aMhhmmssAMPMToolStripMenuItem,
            this.shortDateFormatGDToolStripMenuItem,
            this.shortDateAndTimeFormatGDTToolStripMenuItem,
            this.longDateFormatGLToolStripMenuItem,
            this.longDateAndTimeFormatGLTToolStripMenuItem,
            this.timeFormatGTToolStripMenuItem,
            this.uSFormatUSToolStripMenuItem,
            this.monthNumber3ToolStripMenuItem,
            this.month3LettersMarToolStripMenuItem,
            this.monthFullNameMarchToolStripMenuItem,
            this.dayNumber5ToolStripMenuItem,
            this.dayOfWeekTueToolStripMenuItem,
            this.dayOfWeekTuesdayToolStripMenuItem,
            this.year2digit99ToolStripMenuItem,
            this.year4digit1999ToolStripMenuItem,
            this.hourOfDay05ToolStripMenuItem,
            this.minuteOfHour57ToolStripMenuItem,
            this.secondsInMinute451234356ToolStripMenuItem,
            this.aMOrPMAMToolStripMenuItem});
            this.FormatContextMenuStrip.Name = "StartMarkerContextMenuStrip";
            this.FormatContextMenuStrip.Size = new System.Drawing.Size(321, 466);
            this.FormatContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.FormatContextMenuStrip_ItemClicked);
            // 
            // mmddyyyyToolStripMenuItem
            // 
            this.mmddyyyyToolStripMenuItem.Name = "mmddyyyyToolStripMenuItem";
            this.mmddyyyyToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.mmddyyyyToolStripMenuItem.Tag = "mm/dd/yyyy";
            this.mmddyyyyToolStripMenuItem.Text = "03/05/1999 (mm/dd/yyyy)";
            // 
            // tuesdayJune11999DdddMmmmDYyyyToolStripMenuItem
            // 
            this.tuesdayJune11999DdddMmmmDYyyyToolStripMenuItem.Name = "tuesdayJune11999DdddMmmmDYyyyToolStripMenuItem";
            this.tuesdayJune11999DdddMmmmDYyyyToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.tuesdayJune11999DdddMmmmDYyyyToolStripMenuItem.Tag = "Dddd, Mmmm d, yyyy";
            this.tuesdayJune11999DdddMmmmDYyyyToolStripMenuItem.Text = "Tuesday, June 1, 1999 (Dddd, Mmmm, d, yyyy)";
            // 
            // aMhhmmssAMPMToolStripMenuItem
            // 
            this.aMhhmmssAMPMToolStripMenuItem.Name = "aMhhmmssAMPMToolStripMenuItem";
            this.aMhhmmssAMPMToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.aMhhmmssAMPMToolStripMenuItem.Tag = "hh:mm:ss AM/PM";
            this.aMhhmmssAMPMToolStripMenuItem.Text = "05:12:59 AM (hh:mm:ss AM/PM)";
            // 
            // shortDateFormatGDToolStripMenuItem
            // 
            this.shortDateFormatGDToolStripMenuItem.Name = "shortDateFormatGDToolStripMenuItem";
            this.shortDateFormatGDToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.shortDateFormatGDToolStripMenuItem.Tag = "GD";
            this.shortDateFormatGDToolStripMenuItem.Text = "Short Date Format, GD";
            // 
            // shortDateAndTimeFormatGDTToolStripMenuItem
            // 
            this.shortDateAndTimeFormatGDTToolStripMenuItem.Name = "shortDateAndTimeFormatGDTToolStripMenuItem";
            this.shortDateAndTimeFormatGDTToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.shortDateAndTimeFormatGDTToolStripMenuItem.Tag = "GDT";
            this.shortDateAndTimeFormatGDTToolStripMenuItem.Text = "Short Date and Time Format, GDT";
            // 
            // longDateFormatGLToolStripMenuItem
            // 
            this.longDateFormatGLToolStripMenuItem.Name = "longDateFormatGLToolStripMenuItem";
            this.longDateFormatGLToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.longDateFormatGLToolStripMenuItem.Tag = "GL";
            this.longDateFormatGLToolStripMenuItem.Text = "Long Date Format, GL";
            // 
            // longDateAndTimeFormatGLTToolStripMenuItem
            // 
            this.longDateAndTimeFormatGLTToolStripMenuItem.Name = "longDateAndTimeFormatGLTToolStripMenuItem";
            this.longDateAndTimeFormatGLTToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.longDateAndTimeFormatGLTToolStripMenuItem.Tag = "GLT";
            this.longDateAndTimeFormatGLTToolStripMenuItem.Text = "Long Date and Time Format, GLT";
            // 
            // timeFormatGTToolStripMenuItem
            // 
            this.timeFormatGTToolStripMenuItem.Name = "timeFormatGTToolStripMenuItem";
            this.timeFormatGTToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.timeFormatGTToolStripMenuItem.Tag = "GT";
            this.timeFormatGTToolStripMenuItem.Text = "Time Format, GT";
            // 
            // uSFormatUSToolStripMenuItem
            // 
            this.uSFormatUSToolStripMenuItem.Name = "uSFormatUSToolStripMenuItem";
            this.uSFormatUSToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.uSFormatUSToolStripMenuItem.Tag = "[US]";
            this.uSFormatUSToolStripMenuItem.Text = "US format, [US]";
            // 
            // monthNumber3ToolStripMenuItem
            // 
            this.monthNumber3ToolStripMenuItem.Name = "monthNumber3ToolStripMenuItem";
            this.monthNumber3ToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.monthNumber3ToolStripMenuItem.Tag = "m";
            this.monthNumber3ToolStripMenuItem.Text = "Month Number (3)";
            // 
            // month3LettersMarToolStripMenuItem
            // 
            this.month3LettersMarToolStripMenuItem.Name = "month3LettersMarToolStripMenuItem";
            this.month3LettersMarToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.month3LettersMarToolStripMenuItem.Tag = "Mmm";
            this.month3LettersMarToolStripMenuItem.Text = "Month 3 letters (Mar)";
            // 
            // monthFullNameMarchToolStripMenuItem
            // 
            this.monthFullNameMarchToolStripMenuItem.Name = "monthFullNameMarchToolStripMenuItem";
            this.monthFullNameMarchToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.monthFullNameMarchToolStripMenuItem.Tag = "Mmmm";
            this.monthFullNameMarchToolStripMenuItem.Text = "Month full name (March)";
            // 
            // dayNumber5ToolStripMenuItem
            // 
            this.dayNumber5ToolStripMenuItem.Name = "dayNumber5ToolStripMenuItem";
            this.dayNumber5ToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.dayNumber5ToolStripMenuItem.Tag = "d";
            this.dayNumber5ToolStripMenuItem.Text = "Day Number (5)";
            // 
            // dayOfWeekTueToolStripMenuItem
            // 
            this.dayOfWeekTueToolStripMenuItem.Name = "dayOfWeekTueToolStripMenuItem";
            this.dayOfWeekTueToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.dayOfWeekTueToolStripMenuItem.Tag = "Ddd";
            this.dayOfWeekTueToolStripMenuItem.Text = "Day of week (Tue)";
            // 
            // dayOfWeekTuesdayToolStripMenuItem
            // 
            this.dayOfWeekTuesdayToolStripMenuItem.Name = "dayOfWeekTuesdayToolStripMenuItem";
            this.dayOfWeekTuesdayToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.dayOfWeekTuesdayToolStripMenuItem.Tag = "Dddd";
            this.dayOfWeekTuesdayToolStripMenuItem.Text = "Day of week (Tuesday)";
            // 
            // year2digit99ToolStripMenuItem
            // 
            this.year2digit99ToolStripMenuItem.Name = "year2digit99ToolStripMenuItem";
            this.year2digit99ToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.year2digit99ToolStripMenuItem.Tag = "yy";
            this.year2digit99ToolStripMenuItem.Text = "Year 2-digit (99)";
            // 
            // year4digit1999ToolStripMenuItem
            // 
            this.year4digit1999ToolStripMenuItem.Name = "year4digit1999ToolStripMenuItem";
            this.year4digit1999ToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.year4digit1999ToolStripMenuItem.Tag = "yyyy";
            this.year4digit1999ToolStripMenuItem.Text = "Year 4-digit (1999)";
            // 
            // hourOfDay05ToolStripMenuItem
            // 
            this.hourOfDay05ToolStripMenuItem.Name = "hourOfDay05ToolStripMenuItem";
            this.hourOfDay05ToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.hourOfDay05ToolStripMenuItem.Tag = "hh";
            this.hourOfDay05ToolStripMenuItem.Text = "Hour of day (05)";
            // 
            // minuteOfHour57ToolStripMenuItem
            // 
            this.minuteOfHour57ToolStripMenuItem.Name = "minuteOfHour57ToolStripMenuItem";
            this.minuteOfHour57ToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.minuteOfHour57ToolStripMenuItem.Tag = "mm";
            this.minuteOfHour57ToolStripMenuItem.Text = "Minute of hour (57)";
            // 
            // secondsInMinute451234356ToolStripMenuItem
            // 
            this.secondsInMinute451234356ToolStripMenuItem.Name = "secondsInMinute451234356ToolStripMenuItem";
            this.secondsInMinute451234356ToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.secondsInMinute451234356ToolStripMenuItem.Tag = "ss.ssssss";
            this.secondsInMinute451234356ToolStripMenuItem.Text = "Seconds in minute (45.1234356)";
            // 
            // aMOrPMAMToolStripMenuItem
            // 
            this.aMOrPMAMToolStripMenuItem.Name = "aMOrPMAMToolStripMenuItem";
            this.aMOrPMAMToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.aMOrPMAMToolStripMenuItem.Tag = "AM/PM";
            this.aMOrPMAMToolStripMenuItem.Text = "\"AM\" or \"PM\" (AM)";
            // 
            // ColNameSizeContextMenuStrip
            // 
            this.ColNameSizeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.accessToolStripMenuItem,
            this.sQLServerToolStripMenuItem,
            this.oracleToolStripMenuItem});
            this.ColNameSizeContextMenuStrip.Name = "ColNameSizeContextMenuStrip";
            this.ColNameSizeContextMenuStrip.Size = new System.Drawing.Size(131, 70);
            this.ColNameSizeContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ColNameSizeContextMenuStrip_ItemClicked);
            // 
            // accessToolStripMenuItem
            // 
            this.accessToolStripMenuItem.Name = "accessToolStripMenuItem";
            this.accessToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.accessToolStripMenuItem.Tag = "64";
            this.accessToolStripMenuItem.Text = "Access";
            // 
            // sQLServerToolStripMenuItem
            // 
            this.sQLServerToolStripMenuItem.Name = "sQLServerToolStripMenuItem";
            this.sQLServerToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.sQLServerToolStripMenuItem.Tag = "127";
            this.sQLServerToolStripMenuItem.Text = "SQL Server";
            // 
            // oracleToolStripMenuItem
            // 
            this.oracleToolStripMenuItem.Name = "oracleToolStripMenuItem";
            this.oracleToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.oracleToolStripMenuItem.Tag = "30";
            this.oracleToolStripMenuItem.Text = "Oracle";
            // 
            // DatabaseConfigurationDialog
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.FormCancelButton;
            this.ClientSize = new System.Drawing.Size(482, 542);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.FormCancelButton);
            this.Controls.Add(this.FormHelpButton);
            this.Controls.Add(this.ValuesGroupBox);
            this.Controls.Add(this.UseColFilteringCheckBox);
            this.Controls.Add(this.MaxColNameSizeControl);
            this.Controls.Add(this.MaxColNameSizeButton);
            this.Controls.Add(this.MaxColNameSizeLabel);
            this.Controls.Add(this.AppendDataTypeCheckBox);
            this.Controls.Add(this.StepColNameBrowse);
            this.Controls.Add(this.StepColNameTextBox);
            this.Controls.Add(this.StepColNameLabel);
            this.Controls.Add(this.SQLSelectStatementBrowse);
            this.Controls.Add(this.SQLSelectStatementTextBox);
            this.Controls.Add(this.SqlSelectStatementLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(498, 580);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(498, 580);
            this.Name = "DatabaseConfigurationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CONFIGURATION_DIALOG";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DatabaseConfigurationDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.MaxColNameSizeControl)).EndInit();
            this.ValuesGroupBox.ResumeLayout(false);
            this.ValuesGroupBox.PerformLayout();
            this.MarkerContextMenuStrip.ResumeLayout(false);
            this.FormatContextMenuStrip.ResumeLayout(false);
            this.ColNameSizeContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Inner class ColFilter
        /// <summary>
        /// Plain holder for one filter's column name, value and format strings; the defaults are
        /// used when New creates an empty filter.
        /// </summary>
        private class ColFilter
        {
            /// <summary>
            /// Defaults to the two-character literal "", matching the text New shows in the row.
            /// </summary>
            internal string ColName = "\"\"";
            internal string ColValue = null;
            internal string Format = "\"\"";

            internal ColFilter()
            {
            }

            internal ColFilter(string colName, string colValue, string format)
            {
                this.ColName = colName;
                this.ColValue = colValue;
                this.Format = format;
            }

            /// <summary>
            /// Copy constructor used by Copy, Cut and Paste so the clipboard and the list never
            /// share an instance.
            /// </summary>
            internal ColFilter(ColFilter colFilter)
            {
                this.ColName = colFilter.ColName;
                this.ColValue = colFilter.ColValue;
                this.Format = colFilter.Format;
            }
        }
        #endregion
    }
}
