/*
 * Tests the four legacy import plug-ins as MEF composes them from the plug-in assembly: their
 * information, override options, option objects, summaries, help topics, configuration dialogs,
 * imports and property items. The Host index constants rely on the discovery order that the first
 * test fixes, so a change in export order breaks most tests at once. Dialogs are modal, so each
 * dialog test arms WhenDialogOpens before the configure call and reads back values captured inside
 * the action after the call returns. The tests swap Console.Out and scan Application.OpenForms,
 * which is why Host turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.PropertyLoader;
using Xunit;

/// <summary>
/// One test for each job, through the plug-ins as MEF gives them.
/// </summary>
public class PluginTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test composes its own plug-in objects
    /// and shares no plug-in state with the others.
    /// </summary>
    readonly IPropertyLoaderPlugin[] mPlugins = Host.ComposePlugins();

    [Fact]
    public void DiscoveryGivesTheFourPluginsInOrderWithTheirInformation()
    {
        // Each plug-in's information is joined with | into one string, so a single equality checks
        // every field and the order.
        var information = mPlugins.Select(plugin =>
        {
            var info = new PropertyLoaderPluginInfo();
            plugin.GetPluginInformation(info);
            return $"{info.Id}|{info.Type}|{info.Description}|{info.FormatDescription}|{info.Extension}|{info.IconName}";
        });

        Assert.Equal(new[]
        {
            "3AC92D5E-4729-45A6-8782-DFF0BEE61398|File|NI Legacy TXT File Format|NI Legacy Tab Delimited Text (*.txt)|txt|ni_file.ico",
            "E713C9AC-B38F-4069-A53A-23246302E16A|File|NI Legacy CSV File Format|NI Legacy Comma Delimited Text (*.csv)|csv|ni_file.ico",
            "F0FB00A1-4C07-48EB-91B0-FADA53B589A8|File|NI Legacy Excel File Format|NI Legacy Excel File (*.xls)|xls|ni_file.ico",
            "AD1C0092-ED09-4411-B608-E8DB10377A34|eSourceStepSetting|NI Legacy Database|NI Legacy Database||PropertyLoader\\ViewDatabase.ico"
        }, information);
    }

    [Fact]
    public void OverrideOptionsGiveEachPluginsFlagsAndActions()
    {
        var overrides = mPlugins.Select(plugin =>
        {
            // Both flags start true so that a cleared flag shows: the expected strings have export
            // false for all four plug-ins and import-all false only for the database plug-in.
            var options = new OverrideOptions { SupportsImportAllData = true, SupportsExport = true };
            plugin.GetOverrideOption(Host.NewContext("MainSequence"), options);
            return $"{options.SupportsImportAllData}|{options.SupportsExport}|{options.OverridePropertyNotPresentInDestination}|{options.PropertyNotPresentInDestinationAction}|" +
                   $"{options.OverridePropertyNotPresentInSource}|{options.PropertyNotPresentInSourceAction}|{options.StepUniqueId}";
        });

        string file = "True|False|True|Delete|True|Delete|Step.Name";
        Assert.Equal(new[] { file, file, file, "False|False|True|eImport|True|eLeaveUnchanged|Step.Name" }, overrides);
    }

    [Fact]
    public void NewOptionsAreAFreshObjectOfThePluginsType()
    {
        PropertyLoaderContext context = Host.NewContext("MainSequence");

        // The first three are the file plug-ins, which share one options type; NotSame checks that
        // each call makes a new object rather than returning a cached one.
        foreach (IPropertyLoaderPlugin plugin in mPlugins.Take(3))
        {
            PropertyObject options = plugin.GetPluginSpecificOptions(context);
            Assert.Equal("NI_LegacyFileImportOptions", options.Type.TypeName);
            Assert.NotSame(options, plugin.GetPluginSpecificOptions(context));
        }
        PropertyObject databaseOptions = mPlugins[Host.Db].GetPluginSpecificOptions(context);
        Assert.Equal(PropertyValueTypes.PropValType_Container, databaseOptions.Type.ValueType);
        Assert.Equal("NI_LegacyDatabaseImportOptions", databaseOptions.Type.TypeName);
    }

    [Fact]
    public void SummaryIsMadeFromTheOptionsByTheResourceString()
    {
        PropertyLoaderContext context = Host.NewContext("MainSequence");
        PropertyObject fileOptions = mPlugins[Host.Csv].GetPluginSpecificOptions(context);
        // The options hold expressions, quotes included, and the summary shows them unevaluated;
        // the skip field was never set and reads as an empty string.
        fileOptions.SetValString("StartMarkerExpr", 0, "\"[Start]\"");
        fileOptions.SetValString("EndMarkerExpr", 0, "\"[End]\"");
        PropertyObject databaseOptions = mPlugins[Host.Db].GetPluginSpecificOptions(context);
        databaseOptions.SetValString("SelectSQLStatement", 0, "\"SELECT * FROM Limits\"");
        databaseOptions.SetValString("StepNameColumn", 0, "\"StepName\"");

        Assert.Equal("Start marker: \"[Start]\", End marker: \"[End]\", Skip: \"\"", mPlugins[Host.Csv].GetPluginSpecificOptionsSummary(context, fileOptions));
        Assert.Equal("SQL statement: \"SELECT * FROM Limits\", Step name column: \"StepName\"", mPlugins[Host.Db].GetPluginSpecificOptionsSummary(context, databaseOptions));
    }

    [Fact]
    public void HelpAsksTheHostForEachPluginsTopic()
    {
        PropertyLoaderContext context = Host.NewContext("MainSequence");
        // The engine writes help topics to standard output, so output is captured here and
        // restored in finally, even if a plug-in throws.
        TextWriter standardOutput = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (IPropertyLoaderPlugin plugin in mPlugins)
            {
                plugin.DisplayPluginSpecificOptionsHelp(context, plugin.GetPluginSpecificOptions(context));
            }
        }
        finally
        {
            Console.SetOut(standardOutput);
        }

        // One line per plug-in in discovery order; newlines are turned into | so the test does not
        // depend on the platform's newline.
        Assert.Equal("Help topic 2825|Help topic 2826|Help topic 2827|Help topic 2824|", output.ToString().Replace(Environment.NewLine, "|"));
    }

    [Fact]
    public void FileDialogOwnedByTheHostWindowWritesTheOptionsOnOkOnly()
    {
        PropertyLoaderContext context = Host.NewContext("MainSequence");
        IPropertyLoaderPlugin plugin = mPlugins[Host.Csv];
        PropertyObject options = plugin.GetPluginSpecificOptions(context);
        using (var mainWindow = new Form())
        {
            mainWindow.Show();
            context.Engine.AppMainHwnd = mainWindow.Handle.ToInt32();
            // These are set inside the dialog action and checked after the modal call returns;
            // decimalPointShown starts true, so the False assertion passes only if the action ran.
            Form owner = null;
            bool decimalPointShown = true;

            // First opening: the text is changed and then cancelled, and the options must still
            // hold no start marker.
            WhenDialogOpens(dialog =>
            {
                Find<TextBox>(dialog, "StartMarkerTextBox").Text = "\"cancelled\"";
                Find<Button>(dialog, "FormCancelButton").PerformClick();
            });
            plugin.ConfigurePluginSpecificOptions(context, options, Host.NewLoader(context));
            Assert.Equal("", options.GetValString("StartMarkerExpr", 0));

            WhenDialogOpens(dialog =>
            {
                owner = dialog.Owner;
                // A combo box whose bottom edge is at or above the top of the dialog counts as not
                // shown.
                decimalPointShown = Find<ComboBox>(dialog, "DecimalPointComboBox").Bottom > 0;
                // The label text comes from the engine's resource strings, so this checks that the
                // form was localized.
                Assert.Equal("Start data marker:", Find<Label>(dialog, "StartDataMarkerLabel").Text);
                Find<TextBox>(dialog, "StartMarkerTextBox").Text = "\"<File>\"";
                Find<Button>(dialog, "OkButton").PerformClick();
            });
            plugin.ConfigurePluginSpecificOptions(context, options, Host.NewLoader(context));

            Assert.Same(mainWindow, owner);
            Assert.False(decimalPointShown);
            Assert.Equal("\"<File>\"", options.GetValString("StartMarkerExpr", 0));
            // OK also writes the decimal point value, 3 here, although the action never touched
            // that combo box.
            Assert.Equal(3, options.GetValNumber("DecimalPoint", 0));
        }
    }

    [Fact]
    public void DatabaseDialogEditsTheColumnFiltersAndSizeBeforeOk()
    {
        PropertyLoaderContext context = Host.NewContext("MainSequence");
        IPropertyLoaderPlugin plugin = mPlugins[Host.Db];
        PropertyObject options = plugin.GetPluginSpecificOptions(context);

        WhenDialogOpens(dialog =>
        {
            // Trace of the list: after the two New clicks it holds Voltage (mm/dd/yyyy) and
            // Current (yyyy); cutting row 0 leaves Current, pasting appends Voltage, and copy plus
            // paste appends a second Voltage, which is the order asserted below.
            Find<CheckBox>(dialog, "UseColFilteringCheckBox").Checked = true;
            Find<Button>(dialog, "NewButton").PerformClick();
            Find<TextBox>(dialog, "ColNameValueTextBox").Text = "\"Voltage\"";
            ClickMenuItem(dialog, "mmddyyyyToolStripMenuItem");
            Find<Button>(dialog, "NewButton").PerformClick();
            Find<TextBox>(dialog, "ColNameValueTextBox").Text = "\"Current\"";
            Find<Button>(dialog, "FormatButton").PerformClick();
            ClickMenuItem(dialog, "year4digit1999ToolStripMenuItem");
            Find<ListView>(dialog, "ColFilterListView").Items[0].Selected = true;
            Find<Button>(dialog, "CutButton").PerformClick();
            Find<Button>(dialog, "PasteButton").PerformClick();
            Find<Button>(dialog, "CopyButton").PerformClick();
            Find<Button>(dialog, "PasteButton").PerformClick();
            // The maximum column size comes from the menu item chosen after this button; the test
            // expects 30.
            Find<Button>(dialog, "MaxColNameSizeButton").PerformClick();
            ClickMenuItem(dialog, "oracleToolStripMenuItem");
            Find<Button>(dialog, "OkButton").PerformClick();
        });
        plugin.ConfigurePluginSpecificOptions(context, options, Host.NewLoader(context));

        Assert.True(options.GetValBoolean("FilterUsingColumnList", 0));
        Assert.Equal(30, options.GetValNumber("MaxColumnSize", 0));
        PropertyObject columns = options.GetPropertyObject("ColumnList", 0);
        var filters = Enumerable.Range(0, columns.GetNumElements()).Select(i => columns.GetPropertyObjectByOffset(i, 0))
                                .Select(column => column.GetValString("ColumnName", 0) + "|" + column.GetValString("FormatString", 0));
        Assert.Equal(new[] { "\"Current\"|\"yyyy\"", "\"Voltage\"|\"mm/dd/yyyy\"", "\"Voltage\"|\"mm/dd/yyyy\"" }, filters);

        bool copyEnabled = false, cutEnabled = false, nameEnabled = false;
        // Reopening with the saved list checks that copy, cut and the name box are enabled on
        // opening; Cancel then leaves the options as they were.
        WhenDialogOpens(dialog =>
        {
            copyEnabled = Find<Button>(dialog, "CopyButton").Enabled;
            cutEnabled = Find<Button>(dialog, "CutButton").Enabled;
            nameEnabled = Find<TextBox>(dialog, "ColNameValueTextBox").Enabled;
            Find<Button>(dialog, "FormCancelButton").PerformClick();
        });
        plugin.ConfigurePluginSpecificOptions(context, options, Host.NewLoader(context));
        Assert.True(copyEnabled && cutEnabled && nameEnabled);
    }

    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, 0)]
    public void FileImportExpandsFileInTheOptionsAndRemovesTheGroups(bool isUsingTool, int changeCount)
    {
        // Two sequences give two sequence loaders in one group; IsUsingTool decides whether the
        // import increments the file's change count: 1 with the tool, 0 without.
        PropertyLoaderContext context = Host.NewContext("MainSequence", "Calibration");
        context.IsUsingTool = isUsingTool;
        SequenceFileLoader loader = Host.NewLoader(context);
        IPropertyLoaderPlugin plugin = mPlugins[Host.Txt];
        PropertyObject options = plugin.GetPluginSpecificOptions(context);
        // <File> is replaced by the file name without its extension, while <Sequence> is left as
        // written, as the assertion below shows.
        options.SetValString("StartMarkerExpr", 0, "\"<File>:<Sequence>\"");

        string importSummary;
        // The lookup is written in lower case while the plug-ins report Step.Name, so the import
        // must accept it regardless of case.
        plugin.Import(context, loader, new ImportOptions { StepUniqueIdLookup = "step.name" }, options, out importSummary);

        Assert.Equal("\"PowerSupply:<Sequence>\"", options.GetValString("StartMarkerExpr", 0));
        // A successful import removes every group from the loader and leaves an empty summary.
        Assert.Empty(loader.PropertyLoaderGroups);
        Assert.Equal(changeCount, context.TargetSequenceFile.ChangeCount);
        Assert.Equal("", importSummary);
    }

    [Fact]
    public void DatabaseImportEvaluatesItsExpressionsAndRemovesTheGroups()
    {
        PropertyLoaderContext context = Host.NewContext("MainSequence", "Calibration");
        SequenceFileLoader loader = Host.NewLoader(context);
        IPropertyLoaderPlugin plugin = mPlugins[Host.Db];
        PropertyObject options = plugin.GetPluginSpecificOptions(context);
        options.SetValNumber("MaxColumnSize", 0, 30);
        // Two string literals joined with +, which the engine evaluates to one string; any other
        // form of expression makes that evaluation throw.
        options.SetValString("SelectSQLStatement", 0, "\"SELECT * FROM \" + \"Limits\"");
        options.SetValString("StepNameColumn", 0, "\"StepName\"");

        string importSummary;
        plugin.Import(context, loader, new ImportOptions { StepUniqueIdLookup = "Step.Name" }, options, out importSummary);

        Assert.Empty(loader.PropertyLoaderGroups);
        Assert.Equal(1, context.TargetSequenceFile.ChangeCount);
    }

    [Fact]
    public void ImportPropertyItemsInsertTheDefaultGroupFirst()
    {
        PropertyLoaderContext context = Host.NewContext("MainSequence", "Calibration");
        IPropertyLoaderPlugin plugin = mPlugins[Host.Xls];
        PropertyObject options = plugin.GetPluginSpecificOptions(context);
        // GetImportPropertyItems expands the end marker the same way, not only Import.
        options.SetValString("EndMarkerExpr", 0, "\"<Sequence> of <File>\"");
        var groups = new PropertySourceGroups();

        plugin.GetImportPropertyItems(context, new ImportPropertyItems(), groups, new Options(), options);

        // Single fails unless exactly one group was inserted; its ID, name and description are all
        // empty.
        PropertySourceGroup group = Assert.Single(groups);
        Assert.Equal("||", group.ID + "|" + group.Name + "|" + group.Description);
        Assert.Equal("\"<Sequence> of PowerSupply\"", options.GetValString("EndMarkerExpr", 0));
    }

    /// <summary>
    /// The dialog is modal, so the action runs from a timer in its message loop once it is open.
    /// </summary>
    static void WhenDialogOpens(Action<Form> action)
    {
        // A Windows Forms timer ticks on the UI thread, so it keeps firing inside the modal
        // dialog's message loop.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            // The dialog is found by its type name ending in ConfigurationDialog, and the action
            // waits until that dialog is visible.
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name.EndsWith("ConfigurationDialog"));
            if (dialog != null && dialog.Visible)
            {
                // The timer is disposed before the action so the action runs once, even though
                // clicking buttons inside it pumps messages.
                timer.Dispose();
                action(dialog);
            }
        };
        timer.Start();
    }

    static T Find<T>(Form dialog, string name) where T : Control
    {
        // This searches nested controls; Single throws when the name is missing or appears twice,
        // which fails the test.
        return (T)dialog.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// Raises the menu's ItemClicked as a click on the item does (Mono's PerformClick does not).
    /// </summary>
    static void ClickMenuItem(Form dialog, string field)
    {
        // The menu item is read from the dialog's private field of that name, so renaming the
        // field breaks the test.
        var item = (ToolStripItem)dialog.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
        // OnItemClicked is called on the item's owning strip, which raises ItemClicked with that
        // item.
        typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item.Owner, new object[] { new ToolStripItemClickedEventArgs(item) });
    }
}
