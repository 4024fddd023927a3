// Does the host's part for the legacy import plug-ins: composes the plug-in assembly with MEF,
// builds a loader context from the host stand-in and runs the commands given.
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.PropertyLoader;

static class Program
{
    /// <summary>
    /// Options must come first, each as a flag followed by its value; the first argument that does
    /// not start with -- is either list or the plug-in key, and every argument after the key is a
    /// command, run in order.
    /// </summary>
    const string Usage = "usage: Example.exe list\n" +
                         "       Example.exe [--file <path>] [--sequences <name,name>] [--step-id <lookup>] <txt|csv|xls|db> <configure|summary|help|items|import>...";

    [STAThread]
    static int Main(string[] args)
    {
        // These defaults apply when --file, --sequences or --step-id is not given; the file path
        // also gives the display name (PowerSupply.seq), and the sequence names give one sequence
        // loader each below.
        string filePath = "/sequences/PowerSupply.seq";
        string[] sequenceNames = { "MainSequence", "Calibration" };
        string stepIdLookup = "Step.Name";
        int next = 0;
        // Flag-value pairs are consumed only while a value follows the flag, so a lone trailing
        // flag such as args = ["--file"] ends the loop with next = 0; it is then taken as the
        // plug-in key, matches no plug-in, and gives the usage text and exit code 2.
        for (; next + 1 < args.Length && args[next].StartsWith("--"); next += 2)
        {
            if (args[next] == "--file") filePath = args[next + 1];
            else if (args[next] == "--sequences") sequenceNames = args[next + 1].Split(',');
            else if (args[next] == "--step-id") stepIdLookup = args[next + 1];
            else { Console.Error.WriteLine(Usage); return 2; }
        }
        // Reached when only options were given: for example, ["--file", "a.seq"] leaves next = 2 =
        // args.Length, so there is neither list nor a plug-in key.
        if (next >= args.Length)
        {
            Console.Error.WriteLine(Usage);
            return 2;
        }

        string pluginFolder = AppDomain.CurrentDomain.BaseDirectory;
        // The plug-in assembly must lie beside the executable; GetExportedValue throws unless
        // exactly one export of IPropertyLoaderPlugins is found, and ToArray fixes the discovery
        // order that list prints.
        var container = new CompositionContainer(new AssemblyCatalog(Path.Combine(pluginFolder, "LegacyImportPlugins.dll")));
        IPropertyLoaderPlugin[] plugins = container.GetExportedValue<IPropertyLoaderPlugins>().ToArray();

        // The engine reads its resource strings from the .ini files in this same folder.
        var engine = new Engine(pluginFolder);

        // The running sequence is the file's first one, so at least one name is needed;
        // --sequences always yields one, since Split of an empty value gives one empty name.
        var targetFile = new SequenceFile(filePath, Path.GetFileName(filePath), sequenceNames);
        var context = new PropertyLoaderContext
        {
            Engine = engine,
            SequenceContext = new SequenceContext { Engine = engine, SequenceFile = targetFile, Sequence = targetFile.GetSequence(0) },
            TargetSequenceFile = targetFile,
            IsUsingTool = true,
            Operation = Operation.ImportSequenceFile
        };
        // One loader serves every command of the run, so an import that empties its groups leaves
        // none for a later import in the same run.
        var sequenceFileLoader = NewSequenceFileLoader(engine, targetFile);
        var importOptions = new ImportOptions { StepUniqueIdLookup = stepIdLookup };

        // list needs no plug-in key and ignores any arguments after it.
        if (args[next] == "list")
        {
            foreach (IPropertyLoaderPlugin each in plugins)
            {
                PrintInformation(context, each);
            }
            return 0;
        }

        // The argument is matched against Key, so txt, csv and xls pick the file plug-ins by
        // extension, and db picks the plug-in whose source type is not File.
        IPropertyLoaderPlugin plugin = plugins.FirstOrDefault(each => Key(each) == args[next]);
        if (plugin == null)
        {
            Console.Error.WriteLine(Usage);
            return 2;
        }
        // The host window is shown and its handle is given to the engine, so configuration dialogs
        // open owned by it, as the file dialog test checks.
        var mainWindow = new Form { Text = "Host main window", Width = 800, Height = 650 };
        mainWindow.Show();
        engine.AppMainHwnd = mainWindow.Handle.ToInt32();
        // One options object is shared by all commands, so "csv configure summary" shows in the
        // summary what the dialog wrote on OK.
        PropertyObject options = plugin.GetPluginSpecificOptions(context);
        int failures = 0;
        // Each command's exception is caught and counted so the rest still run; the exit code is 0
        // when all succeed, 1 when any failed, and 2 for the usage errors above.
        foreach (string command in args.Skip(next + 1))
        {
            try
            {
                RunCommand(command, plugin, context, options, sequenceFileLoader, importOptions);
            }
            catch (Exception error)
            {
                Console.WriteLine("Error: " + error.Message);
                failures++;
            }
        }
        mainWindow.Close();
        return failures == 0 ? 0 : 1;
    }

    /// <summary>
    /// Dispatches one command; an unknown name throws, which Main reports and counts as a failure
    /// like any plug-in error.
    /// </summary>
    static void RunCommand(string command, IPropertyLoaderPlugin plugin, PropertyLoaderContext context, PropertyObject options, SequenceFileLoader sequenceFileLoader, ImportOptions importOptions)
    {
        switch (command)
        {
            case "configure":
                // This blocks until the modal dialog closes; the message is printed after OK and
                // Cancel alike.
                plugin.ConfigurePluginSpecificOptions(context, options, sequenceFileLoader);
                Console.WriteLine("Dialog closed");
                break;
            case "summary":
                Console.WriteLine("Summary: " + plugin.GetPluginSpecificOptionsSummary(context, options));
                break;
            case "help":
                plugin.DisplayPluginSpecificOptionsHelp(context, options);
                break;
            case "items":
                var groups = new PropertySourceGroups();
                // Fresh item and option objects are passed each time, and only the source groups
                // are printed.
                plugin.GetImportPropertyItems(context, new ImportPropertyItems(), groups, new Options(), options);
                Console.WriteLine("Source groups: " + groups.Count);
                foreach (PropertySourceGroup group in groups)
                {
                    Console.WriteLine($"  ID \"{group.ID}\", Name \"{group.Name}\", Description \"{group.Description}\"");
                }
                break;
            case "import":
                string importSummary;
                // The summary text is not printed; instead, the remaining group count and the
                // file's change count show what the import did.
                plugin.Import(context, sequenceFileLoader, importOptions, options, out importSummary);
                Console.WriteLine($"Imported: {sequenceFileLoader.PropertyLoaderGroups.Count} groups left, change count {context.TargetSequenceFile.ChangeCount}");
                break;
            default:
                throw new ArgumentException("unknown command " + command);
        }
    }

    /// <summary>
    /// Every source type other than File maps to db, so with two such plug-ins the first in
    /// discovery order wins.
    /// </summary>
    static string Key(IPropertyLoaderPlugin plugin)
    {
        var information = new PropertyLoaderPluginInfo();
        plugin.GetPluginInformation(information);
        return information.Type == SourceType.File ? information.Extension : "db";
    }

    static void PrintInformation(PropertyLoaderContext context, IPropertyLoaderPlugin plugin)
    {
        var information = new PropertyLoaderPluginInfo();
        plugin.GetPluginInformation(information);
        Console.WriteLine($"{information.Description}: Id {information.Id}, Type {information.Type}, Format \"{information.FormatDescription}\", Extension \"{information.Extension}\", Icon \"{information.IconName}\"");
        var overrides = new OverrideOptions();
        // Unlike in the override test, the flags start false here, so a flag the plug-in leaves
        // untouched prints False.
        plugin.GetOverrideOption(context, overrides);
        Console.WriteLine($"  SupportsImportAllData {overrides.SupportsImportAllData}, SupportsExport {overrides.SupportsExport}, " +
                          $"NotInDestination {overrides.OverridePropertyNotPresentInDestination}/{overrides.PropertyNotPresentInDestinationAction}, " +
                          $"NotInSource {overrides.OverridePropertyNotPresentInSource}/{overrides.PropertyNotPresentInSourceAction}, StepUniqueId {overrides.StepUniqueId}");
    }

    /// <summary>
    /// One group with a sequence loader per sequence, each with a step loader holding a number, a
    /// string, an array of numbers and a container with a child.
    /// </summary>
    static SequenceFileLoader NewSequenceFileLoader(Engine engine, SequenceFile targetFile)
    {
        var group = new PropertyLoaderGroup();
        for (int i = 0; i < targetFile.NumSequences; i++)
        {
            var step = new StepLoader();
            PropertyObject limits = engine.NewPropertyObject(PropertyValueTypes.PropValType_Container, false, "", 0);
            // SetValNumber creates the Low field, and GetPropertyObject below returns that same
            // field, so the child loader and the Limits container share one object.
            limits.SetValNumber("Low", 0, 4.5);
            var limitsLoader = new LoaderObject { LookupString = "Limits", PropertyObject = limits };
            limitsLoader.LoaderObjects.Add(new LoaderObject { LookupString = "Low", PropertyObject = limits.GetPropertyObject("Low", 0) });
            step.LoaderObjects.Add(new LoaderObject { LookupString = "Voltage", PropertyObject = engine.NewPropertyObject(PropertyValueTypes.PropValType_Number, false, "", 0) });
            step.LoaderObjects.Add(new LoaderObject { LookupString = "Units", PropertyObject = engine.NewPropertyObject(PropertyValueTypes.PropValType_String, false, "", 0) });
            // Samples is an array of numbers, since asArray is true.
            step.LoaderObjects.Add(new LoaderObject { LookupString = "Samples", PropertyObject = engine.NewPropertyObject(PropertyValueTypes.PropValType_Number, true, "", 0) });
            step.LoaderObjects.Add(limitsLoader);
            var sequence = new SequenceLoader { Sequence = targetFile.GetSequence(i) };
            sequence.StepLoaders.Add(step);
            group.SequenceLoaders.Add(sequence);
        }
        var loader = new SequenceFileLoader { SequenceFile = targetFile };
        loader.PropertyLoaderGroups.Add(group);
        return loader;
    }
}
