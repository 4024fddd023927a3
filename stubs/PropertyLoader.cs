// Stands in for the host's property loader API: the plug-in contracts and the loader objects
// that the host hands to a plug-in. Only the members that the plug-ins and the example call are
// written.
using System.Collections.Generic;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.PropertyLoader
{
    public enum SourceType
    {
        File,
        eSourceStepSetting
    }

    public enum PropertyNotPresentInDestination
    {
        Delete,
        eImport
    }

    public enum PropertyNotPresentInSource
    {
        Delete,
        eLeaveUnchanged
    }

    public enum Operation
    {
        ImportSequenceFile
    }

    public interface IPropertyLoaderPlugin
    {
        void GetPluginInformation(PropertyLoaderPluginInfo pluginInformation);
        PropertyObject GetPluginSpecificOptions(PropertyLoaderContext propertyLoaderContext);
        string GetPluginSpecificOptionsSummary(PropertyLoaderContext propertyLoaderContext, PropertyObject pluginSpecificOptions);
        void DisplayPluginSpecificOptionsHelp(PropertyLoaderContext propertyLoaderContext, PropertyObject pluginSpecificOptions);
        void GetOverrideOption(PropertyLoaderContext propertyLoaderContext, OverrideOptions propertyLoaderOverrideOptions);
        void ConfigurePluginSpecificOptions(PropertyLoaderContext propertyLoaderContext, PropertyObject options, SequenceFileLoader sequenceFileLoader);
        void Import(PropertyLoaderContext propertyLoaderContext, SequenceFileLoader sequenceFileLoader, ImportOptions importOptions, PropertyObject pluginSpecificOptions, out string importSummary);
        void ValidateImport(PropertyLoaderContext propertyLoaderContext, SequenceFileLoader sequenceFileLoader, ImportOptions importOptions, PropertyObject pluginSpecificOptions);
        void GetImportPropertyItems(PropertyLoaderContext propertyLoaderContext, ImportPropertyItems importPropertyItems, PropertySourceGroups propertySourceGroups, Options options, PropertyObject pluginSpecificOptions);
    }

    /// <summary>
    /// The contract that the host imports through MEF and enumerates.
    /// </summary>
    public interface IPropertyLoaderPlugins : IEnumerable<IPropertyLoaderPlugin>
    {
    }

    public class PropertyLoaderPluginInfo
    {
        public string Id { get; set; }
        public SourceType Type { get; set; }
        public string Description { get; set; }
        public string FormatDescription { get; set; }
        public string Extension { get; set; }
        public string IconName { get; set; }
    }

    public class OverrideOptions
    {
        public bool SupportsImportAllData { get; set; }
        public bool SupportsExport { get; set; }
        public bool OverridePropertyNotPresentInDestination { get; set; }
        public PropertyNotPresentInDestination PropertyNotPresentInDestinationAction { get; set; }
        public bool OverridePropertyNotPresentInSource { get; set; }
        public PropertyNotPresentInSource PropertyNotPresentInSourceAction { get; set; }
        public string StepUniqueId { get; set; }
    }

    public class PropertyLoaderContext
    {
        public Engine Engine { get; set; }
        public SequenceContext SequenceContext { get; set; }
        public SequenceFile TargetSequenceFile { get; set; }
        public bool IsUsingTool { get; set; }
        public Operation Operation { get; set; }
    }

    public class ImportOptions
    {
        public string StepUniqueIdLookup { get; set; }
    }

    public class Options
    {
    }

    public class ImportPropertyItems
    {
    }

    public class PropertySourceGroup
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public class PropertySourceGroups : List<PropertySourceGroup>
    {
        public PropertySourceGroup Create() { return new PropertySourceGroup(); }
        public void Insert(PropertySourceGroup group) { Add(group); }
    }

    public class LoaderObject
    {
        public string LookupString { get; set; }
        public PropertyObject PropertyObject { get; set; }
        public LoaderObjects LoaderObjects { get; } = new LoaderObjects();
    }

    public class LoaderObjects : List<LoaderObject>
    {
    }

    public class StepLoader
    {
        public LoaderObjects LoaderObjects { get; } = new LoaderObjects();
    }

    public class SequenceLoader
    {
        public Sequence Sequence { get; set; }
        public LoaderObjects AttributeLoaders { get; } = new LoaderObjects();
        public LoaderObjects ParameterLoaders { get; } = new LoaderObjects();
        public LoaderObjects LocalLoaders { get; } = new LoaderObjects();
        public List<StepLoader> StepLoaders { get; } = new List<StepLoader>();
    }

    public class PropertyLoaderGroup
    {
        public List<SequenceLoader> SequenceLoaders { get; } = new List<SequenceLoader>();
        public LoaderObjects SequenceFileAttributeLoaders { get; } = new LoaderObjects();
        public LoaderObjects StationGlobalLoaders { get; } = new LoaderObjects();
        public LoaderObjects FileGlobalLoaders { get; } = new LoaderObjects();
    }

    public class PropertyLoaderGroups : List<PropertyLoaderGroup>
    {
        public void Remove(int index) { RemoveAt(index); }
    }

    public class SequenceFileLoader
    {
        public SequenceFile SequenceFile { get; set; }
        public PropertyLoaderGroups PropertyLoaderGroups { get; } = new PropertyLoaderGroups();
    }
}
