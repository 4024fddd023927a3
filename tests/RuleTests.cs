/*
 * Exercises the rules behind the property loader imports through the plugins, MiscHelper and small
 * in-memory TestStand objects built by Host. Each test starts from a fresh context, and several
 * also build a fresh loader. It then makes one call: a plugin Import, GetSelectedProperties or
 * ShouldUseSequenceDefaultValues. The two selected-properties tests share one mapping, built by
 * NewMappedLoader. Entries turns the returned array into an ordered list so the tests can compare
 * it.
 */
using System.IO;
using System.Linq;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.PropertyLoader;
using NationalInstruments.TestStand.PropertyLoader.DorraVia;
using Xunit;

/// <summary>
/// The rules that the imports rest on: the set-up checks, the column mapping handed to the native
/// import and the choice of sequence default values.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// xUnit builds a new class instance for each test case, so every case gets its own composed
    /// plugins. Host.Txt and Host.Db pick the text-file and database plugins out of this array.
    /// </summary>
    readonly IPropertyLoaderPlugin[] mPlugins = Host.ComposePlugins();

    [Theory]
    [InlineData("step id", "The legacy import finds steps only by Step.Name.")]
    [InlineData("two groups", "The legacy import takes only one group.")]
    [InlineData("file attributes", "The legacy import can't import sequence file attributes.")]
    [InlineData("sequence attributes", "The legacy import can't import the attributes of sequence 'Calibration'.")]
    [InlineData("parameters", "The legacy import can't import the parameters of sequence 'Calibration'.")]
    public void FileImportRefusesUnsupportedSetUpsBeforeTouchingAnything(string setUp, string message)
    {
        // The context holds two sequences, so SequenceLoaders[1] in the set-ups below is the
        // loader for 'Calibration', the name the expected messages use.
        PropertyLoaderContext context = Host.NewContext("MainSequence", "Calibration");
        SequenceFileLoader loader = Host.NewLoader(context);
        // Only the "step id" case looks steps up by something other than Step.Name. Each other
        // case therefore breaks exactly one rule: the extra group, the file attributes, the
        // sequence attributes or the parameters.
        var importOptions = new ImportOptions { StepUniqueIdLookup = setUp == "step id" ? "Step.TestId" : "Step.Name" };
        PropertyLoaderGroup group = loader.PropertyLoaderGroups[0];
        if (setUp == "two groups") loader.PropertyLoaderGroups.Add(new PropertyLoaderGroup());
        if (setUp == "file attributes") group.SequenceFileAttributeLoaders.Add(new LoaderObject());
        if (setUp == "sequence attributes") group.SequenceLoaders[1].AttributeLoaders.Add(new LoaderObject());
        if (setUp == "parameters") group.SequenceLoaders[1].ParameterLoaders.Add(new LoaderObject());
        IPropertyLoaderPlugin plugin = mPlugins[Host.Txt];
        PropertyObject options = plugin.GetPluginSpecificOptions(context);
        // A known start marker is set before the import so that the test can later check that a
        // refused import left the plugin options untouched.
        options.SetValString("StartMarkerExpr", 0, "\"<File>\"");

        string importSummary;
        // The lambda throws, so importSummary is never read.
        var error = Assert.Throws<InvalidDataException>(() => plugin.Import(context, loader, importOptions, options, out importSummary));

        Assert.Equal(message, error.Message);
        // The refusal must come before any side effect: the options keep their value, the groups
        // are not cleared, and the target file's ChangeCount stays 0.
        Assert.Equal("\"<File>\"", options.GetValString("StartMarkerExpr", 0));
        Assert.NotEmpty(loader.PropertyLoaderGroups);
        Assert.Equal(0, context.TargetSequenceFile.ChangeCount);
    }

    /// <summary>
    /// Options are TestStand expressions. The text "" and the expression "\"\"" both count as an
    /// empty SQL statement. "\"\" + \"\"" counts as an empty step name column, so the value is
    /// judged after evaluation, not by its text. MaxColumnSize 0.9 is refused just like 0.
    /// </summary>
    [Theory]
    [InlineData(0, "\"SELECT * FROM Limits\"", "\"StepName\"", "The maximum column name size must be 1 or more.")]
    [InlineData(0.9, "\"SELECT * FROM Limits\"", "\"StepName\"", "The maximum column name size must be 1 or more.")]
    [InlineData(30, "", "\"StepName\"", "The SQL SELECT statement is empty.")]
    [InlineData(30, "\"\"", "\"StepName\"", "The SQL SELECT statement is empty.")]
    [InlineData(30, "\"SELECT * FROM Limits\"", "", "The step name column is empty.")]
    [InlineData(30, "\"SELECT * FROM Limits\"", "\"\" + \"\"", "The step name column is empty.")]
    public void DatabaseImportRefusesOptionsItCannotUse(double maxColumnSize, string sqlStatement, string stepNameColumn, string message)
    {
        PropertyLoaderContext context = Host.NewContext("MainSequence");
        SequenceFileLoader loader = Host.NewLoader(context);
        IPropertyLoaderPlugin plugin = mPlugins[Host.Db];
        PropertyObject options = plugin.GetPluginSpecificOptions(context);
        options.SetValNumber("MaxColumnSize", 0, maxColumnSize);
        options.SetValString("SelectSQLStatement", 0, sqlStatement);
        options.SetValString("StepNameColumn", 0, stepNameColumn);

        string importSummary;
        var error = Assert.Throws<InvalidDataException>(() => plugin.Import(context, loader, new ImportOptions { StepUniqueIdLookup = "Step.Name" }, options, out importSummary));

        Assert.Equal(message, error.Message);
        // The refused import must also leave the loader with its one group.
        Assert.Single(loader.PropertyLoaderGroups);
    }

    [Fact]
    public void SelectedPropertiesListStationGlobalsFileGlobalsLocalsThenStepsWithChildrenAfterParents()
    {
        PropertyLoaderContext context = Host.NewContext("MainSequence");
        PropertyLoaderGroup group;
        SequenceLoader sequenceLoader = NewMappedLoader(context.Engine, out group);

        // Length -1 with the suffix turned on gives empty column names. PropertyType orders the
        // entries: 3 for the station global, 2 for the file global, 1 for the local and 0 for step
        // properties. Children follow their parent: Limits.Low joins with a dot, while Samples[0]
        // joins without one. The loader object that has no property object is left out, together
        // with its child.
        PropertyObject selected = MiscHelper.GetSelectedProperties(context, group, sequenceLoader, -1, true);

        Assert.Equal(new[]
        {
            "3|MeasuredVoltage|False|", "2|Count|False|", "1|Enabled|False|", "0|Limits|False|", "0|Limits.Low|False|",
            "0|Samples|True|", "0|Samples[0]|False|", "0|Units|False|"
        }, Entries(selected).Select(entry => $"{entry.GetValNumber("PropertyType", 0)}|{entry.GetValString("PropertyName", 0)}|" +
                                             $"{entry.GetValBoolean("IsArray", 0)}|{entry.GetValString("ColumnName", 0)}"));
        // Every entry has DataType -1.
        Assert.All(Entries(selected), entry => Assert.Equal(-1, entry.GetValNumber("DataType", 0)));
        // With no sequence loader only the two globals are listed, and locals and steps are
        // skipped.
        Assert.Equal(new[] { "MeasuredVoltage", "Count" }, Entries(MiscHelper.GetSelectedProperties(context, group, null, -1, false)).Select(entry => entry.GetValString("PropertyName", 0)));
    }

    /// <summary>
    /// Dots become underscores. A name takes the full type suffix when it fits within the maximum.
    /// Otherwise it takes only the suffix's first letter and cuts the name to make room. At 12,
    /// "MeasuredVoltage_Number" becomes "MeasuredVo_N" (10 + 2), while "Count_Number" fits as it
    /// stands. Arrays take "_Array_Number", or "_A" when shortened. At length 1 every name is just
    /// "_".
    /// </summary>
    [Theory]
    [InlineData(12, true, "MeasuredVo_N|Count_Number|Enabled_B|Limits_C|Limits_Low_N|Samples_A|Samples[0]_N|Units_String")]
    [InlineData(1, true, "_|_|_|_|_|_|_|_")]
    [InlineData(12, false, "MeasuredVolt|Count|Enabled|Limits|Limits_Low|Samples|Samples[0]|Units")]
    [InlineData(40, true, "MeasuredVoltage_Number|Count_Number|Enabled_Boolean|Limits_Container|Limits_Low_Number|Samples_Array_Number|Samples[0]_Number|Units_String")]
    public void ColumnNamesTakeUnderscoresAndTheTypeSuffixWithinTheMaximum(int maxColumnNameLength, bool appendTypeName, string columnNames)
    {
        PropertyLoaderContext context = Host.NewContext("MainSequence");
        PropertyLoaderGroup group;
        SequenceLoader sequenceLoader = NewMappedLoader(context.Engine, out group);

        PropertyObject selected = MiscHelper.GetSelectedProperties(context, group, sequenceLoader, maxColumnNameLength, appendTypeName);

        Assert.Equal(columnNames, string.Join("|", Entries(selected).Select(entry => entry.GetValString("ColumnName", 0))));
    }

    /// <summary>
    /// The result is true only when all of these hold: there is a loader, the tool is not in use, a
    /// sequence is running, and the target differs from the running one by file path or by sequence
    /// name. Both are compared case-insensitively, so "/S/POWER.SEQ" with "mainsequence" counts as
    /// the same target.
    /// </summary>
    [Theory]
    [InlineData("no loader", "/s/Power.seq", "/s/Power.seq", "MainSequence", false)]
    [InlineData("using tool", "/s/Power.seq", "/s/Power.seq", "Calibration", false)]
    [InlineData("no running sequence", "/s/Power.seq", "/s/Other.seq", "MainSequence", false)]
    [InlineData("", "/s/Power.seq", "/S/POWER.SEQ", "mainsequence", false)]
    [InlineData("", "/s/Power.seq", "/s/Power.seq", "Calibration", true)]
    [InlineData("", "/s/Power.seq", "/s/Other.seq", "MainSequence", true)]
    [InlineData("unsaved", "", "", "MainSequence", false)]
    [InlineData("unsaved", "", "/s/Other.seq", "MainSequence", true)]
    public void SequenceDefaultValuesAreUsedOnlyWhenImportingIntoAnotherSequenceOutsideTheTool(string state, string targetPath, string runningPath, string sequenceName, bool expected)
    {
        PropertyLoaderContext context = Host.NewContext("MainSequence");
        context.IsUsingTool = state == "using tool";
        // The target file is named Power.seq and holds only MainSequence. An empty path stands for
        // an unsaved file.
        context.TargetSequenceFile = new SequenceFile(targetPath, "Power.seq", "MainSequence");
        var runningFile = new SequenceFile(runningPath, Path.GetFileName(runningPath), "MainSequence");
        context.SequenceContext = new SequenceContext { Engine = context.Engine, SequenceFile = runningFile, Sequence = state == "no running sequence" ? null : runningFile.GetSequence(0) };
        // When both files are unsaved, the running file gets the target's display name, so the two
        // count as the same file and the result is false.
        if (state == "unsaved" && runningPath == "")
        {
            runningFile.AsPropertyObjectFile().DisplayName = "Power.seq";
        }
        SequenceLoader sequenceLoader = state == "no loader" ? null : new SequenceLoader { Sequence = new Sequence(sequenceName) };

        Assert.Equal(expected, MiscHelper.ShouldUseSequenceDefaultValues(context, sequenceLoader));
    }

    /// <summary>
    /// A station global, a file global, a local, and step properties: a container with a child,
    /// an array of numbers with an element looked up by index, a string, and a loader object
    /// without a property object, whose child is left out with it.
    /// </summary>
    static SequenceLoader NewMappedLoader(Engine engine, out PropertyLoaderGroup group)
    {
        // Each loader here gets an engine-backed property object, except "missing". That lets the
        // test check that an entry with no property object is dropped along with its child.
        group = new PropertyLoaderGroup();
        group.StationGlobalLoaders.Add(Host.NewLoaderObject(engine, "MeasuredVoltage", PropertyValueTypes.PropValType_Number, false));
        group.FileGlobalLoaders.Add(Host.NewLoaderObject(engine, "Count", PropertyValueTypes.PropValType_Number, false));
        var sequenceLoader = new SequenceLoader { Sequence = new Sequence("MainSequence") };
        sequenceLoader.LocalLoaders.Add(Host.NewLoaderObject(engine, "Enabled", PropertyValueTypes.PropValType_Boolean, false));

        LoaderObject limits = Host.NewLoaderObject(engine, "Limits", PropertyValueTypes.PropValType_Container, false);
        limits.PropertyObject.SetValNumber("Low", 0, 4.5);
        // The child's property object is the container's own "Low" field, so it is listed as
        // "Limits.Low".
        limits.LoaderObjects.Add(new LoaderObject { LookupString = "Low", PropertyObject = limits.PropertyObject.GetPropertyObject("Low", 0) });
        LoaderObject samples = Host.NewLoaderObject(engine, "Samples", PropertyValueTypes.PropValType_Number, true);
        // One element is needed so that offset 0 exists for the "[0]" child.
        samples.PropertyObject.SetNumElements(1, 0);
        samples.LoaderObjects.Add(new LoaderObject { LookupString = "[0]", PropertyObject = samples.PropertyObject.GetPropertyObjectByOffset(0, 0) });
        var missing = new LoaderObject { LookupString = "Missing" };
        missing.LoaderObjects.Add(Host.NewLoaderObject(engine, "Child", PropertyValueTypes.PropValType_Number, false));
        var step = new StepLoader();
        step.LoaderObjects.AddRange(new[] { limits, samples, missing, Host.NewLoaderObject(engine, "Units", PropertyValueTypes.PropValType_String, false) });
        sequenceLoader.StepLoaders.Add(step);
        return sequenceLoader;
    }

    static PropertyObject[] Entries(PropertyObject selectedProperties)
    {
        // Reads the selected-properties array element by element, keeping the order MiscHelper
        // gave it.
        return Enumerable.Range(0, selectedProperties.GetNumElements()).Select(i => selectedProperties.GetPropertyObjectByOffset(i, 0)).ToArray();
    }
}
