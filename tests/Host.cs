using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.PropertyLoader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does the host's part for the tests: composes the plug-in assembly from its file with MEF and
/// builds loader contexts from the host stand-in.
/// </summary>
static class Host
{
    internal const int Txt = 0, Csv = 1, Xls = 2, Db = 3;

    internal static IPropertyLoaderPlugin[] ComposePlugins()
    {
        string pluginFolder = AppDomain.CurrentDomain.BaseDirectory;
        var container = new CompositionContainer(new AssemblyCatalog(Path.Combine(pluginFolder, "LegacyImportPlugins.dll")));
        return container.GetExportedValue<IPropertyLoaderPlugins>().ToArray();
    }

    /// <summary>
    /// A tool-driven import into /sequences/PowerSupply.seq, whose first sequence is running.
    /// </summary>
    internal static PropertyLoaderContext NewContext(params string[] sequenceNames)
    {
        var engine = new Engine(AppDomain.CurrentDomain.BaseDirectory);
        var file = new SequenceFile("/sequences/PowerSupply.seq", "PowerSupply.seq", sequenceNames);
        return new PropertyLoaderContext
        {
            Engine = engine,
            SequenceContext = new SequenceContext { Engine = engine, SequenceFile = file, Sequence = file.GetSequence(0) },
            TargetSequenceFile = file,
            IsUsingTool = true,
            Operation = Operation.ImportSequenceFile
        };
    }

    /// <summary>
    /// One group with a sequence loader for each sequence of the file, each with one step loader.
    /// </summary>
    internal static SequenceFileLoader NewLoader(PropertyLoaderContext context)
    {
        var group = new PropertyLoaderGroup();
        for (int i = 0; i < context.TargetSequenceFile.NumSequences; i++)
        {
            var step = new StepLoader();
            step.LoaderObjects.Add(NewLoaderObject(context.Engine, "Voltage", PropertyValueTypes.PropValType_Number, false));
            var sequenceLoader = new SequenceLoader { Sequence = context.TargetSequenceFile.GetSequence(i) };
            sequenceLoader.StepLoaders.Add(step);
            group.SequenceLoaders.Add(sequenceLoader);
        }
        var loader = new SequenceFileLoader { SequenceFile = context.TargetSequenceFile };
        loader.PropertyLoaderGroups.Add(group);
        return loader;
    }

    internal static LoaderObject NewLoaderObject(Engine engine, string lookup, PropertyValueTypes type, bool asArray)
    {
        return new LoaderObject { LookupString = lookup, PropertyObject = engine.NewPropertyObject(type, asArray, "", 0) };
    }
}
