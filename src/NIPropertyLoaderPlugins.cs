using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.PropertyLoader.Utility;

namespace NationalInstruments.TestStand.PropertyLoader.DorraVia
{
    /// <summary>
    /// Defines the NET plug-ins for the Native Source plug-in.
    /// </summary>
    /// <remarks>
    /// Defines the NET wrappers for the native plug-ins supported by the Native Source plug-in. 
    /// For each supported plug-in desribes the all methdos for NI_PropertyLoaderLibrary.IPropertyLoaderPlugin interface.
    /// </remarks>
    [Export(typeof(IPropertyLoaderPlugins))]
    public class NIPropertyLoaderPlugins : IPropertyLoaderPlugins, IReadOnlyCollection<IPropertyLoaderPlugin>
    {
        #region Constructor

        /// <summary>
        /// Initializes the plugin instance.
        /// </summary>
        public NIPropertyLoaderPlugins()
        {
            // Plug-ins are enumerated in the order they are added here: TXT, CSV, Excel, then
            // database.
            mPropertyLoaderPlugins.Add(new LegacyTxtPropertyLoaderPlugin());
            mPropertyLoaderPlugins.Add(new LegacyCsvPropertyLoaderPlugin());
            mPropertyLoaderPlugins.Add(new LegacyExcelPropertyLoaderPlugin());
            mPropertyLoaderPlugins.Add(new LegacyDatabasePropertyLoaderPlugin());
        }

        #endregion

        #region IReadOnlyCollection<IPropertyLoaderPlugin> implementation

        /// <summary>
        /// Return the amount of item in the List.
        /// </summary>
        public int Count
        {
            // This is always 4, because the list is filled only in the constructor.
            get { return mPropertyLoaderPlugins.Count; }
        }

        /// <summary>
        /// Return an enumerator bool the collection.
        /// </summary>
        /// <returns>IEnumerator</returns>
        public IEnumerator<IPropertyLoaderPlugin> GetEnumerator()
        {
            // The list's own enumerator is returned, so changing the list during enumeration would
            // throw. Nothing in this class changes it after construction.
            return mPropertyLoaderPlugins.GetEnumerator();
        }

        /// <summary>
        /// Return an enumerator bool the collection.
        /// </summary>
        /// <returns>IEnumerator</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return mPropertyLoaderPlugins.GetEnumerator();
        }

        #endregion

        #region Data members

        /// <summary>
        /// The list is filled once in the constructor and exposed only through the read-only
        /// collection members.
        /// </summary>
        List<IPropertyLoaderPlugin> mPropertyLoaderPlugins = new List<IPropertyLoaderPlugin>();

        #endregion
    }

    #region NI Legacy TXT plug-in

    /// <summary>
    /// This external plug-in allows a property loader to import properties from Legacy Tab Delimited Text (*.txt) files.
    /// </summary>
    partial class LegacyTxtPropertyLoaderPlugin : IPropertyLoaderPlugin
    {
        #region Constructor

        /// <summary>
        /// Initializes the plugin instance.
        /// </summary>
        /// <remarks>
        /// One instance of this class is created per Engine instance. 
        /// Any state maintained by a class will be shared across all 
        /// Property Loader instances using this Engine instance.
        /// </remarks>
        public LegacyTxtPropertyLoaderPlugin()
        { }

        #endregion

        #region IPropertyLoaderPlugin implementation

        /// <summary>
        /// This method returns information about the plug-in.
        /// </summary>
        /// <remarks>
        /// This method allows the plug-in to tell the Property Loader about the following characteristics of the plug-in.
        /// 1. <b>ID</b> - Specifies the unique id for the plug-in.
        /// 2. <b>Type</b> - Specifies the supported source type for the plug-in.
        /// 3. <b>Description</b> - Describes plug-in.
        /// 4. <b>FormatDescription</b> - Describes the format of the data on the source side.
        /// 5. <b>Extension</b> - Extension of the source file or file format that you need to import to the Source
        /// or export to in case of file sources.
        /// 6. <b>IconName</b> - (Optional) Specify the name of the plug-in icon. The file should be present alongwith 
        /// the plug-in dll in the same folder in case you want to display the icon for your plug-in,.
        /// </remarks>
        /// <param name="pluginInformation">Implmentation of NI_PropertyLoaderLibrary.PropertyLoaderPluginInfo</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="pluginInformation"/> is a null reference (Nothing in Visual Basic)</exception>
        public void GetPluginInformation(PropertyLoaderPluginInfo pluginInformation)
        {
            if (pluginInformation == null)
            {
                throw new ArgumentNullException("pluginInformation");
            }

            // This fixed identifier is distinct for each plug-in in this file and must stay unique
            // among the loaded plug-ins.
            pluginInformation.Id = "3AC92D5E-4729-45A6-8782-DFF0BEE61398";
            pluginInformation.Type = SourceType.File;
            pluginInformation.Description = "NI Legacy TXT File Format";
            pluginInformation.FormatDescription = "NI Legacy Tab Delimited Text (*.txt)";
            // The extension is given without a leading dot.
            pluginInformation.Extension = "txt";
            // The icon file is looked up by name alongside the plug-in assembly, and the same icon
            // is used by all three file plug-ins.
            pluginInformation.IconName = "ni_file.ico";
        }

        /// <summary>
        /// Returns a PropertyObject containing the current set of plug-in specific options.
        /// </summary>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated. 
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <returns>A property object containing plug-in specific options.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic)</exception>
        public PropertyObject GetPluginSpecificOptions(PropertyLoaderContext propertyLoaderContext)
        {
            // The context is required because its engine creates the options object.
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }

            // A new object of the named type is returned on each call, so callers never share
            // option state through it.
            return propertyLoaderContext.Engine.NewPropertyObject(PropertyValueTypes.PropValType_NamedType, false, "NI_LegacyFileImportOptions", 0);
        }

        /// <summary>
        /// Returns a string containing a summary of the current plug-in specific options. 
        /// The options summary string is displayed next to the plugin selection combo box of the properity loader ui.
        /// </summary>
        /// <param name="propertyLoaderContext"> The PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine
        /// reference and the position in the UI from where the Property Loader was activated.
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="pluginSpecificOptions"> Plug-in properties stored within a property object.</param>
        /// <returns> Property Loader Plug-in Specific Option Summary</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic),
        /// or<paramref name="pluginSpecificOptions"/> is a null reference (Nothing in Visual Basic)</exception>
        public string GetPluginSpecificOptionsSummary(PropertyLoaderContext propertyLoaderContext, PropertyObject pluginSpecificOptions)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }
            if (pluginSpecificOptions == null)
            {
                throw new ArgumentNullException("pluginSpecificOptions");
            }

            string pluginSpecificOptionsSummary = String.Empty;
            // The dialog is built only to compute the summary text. It is never shown, and it is
            // disposed when the using block ends.
            using (FileConfigurationDialog fcd = new FileConfigurationDialog(propertyLoaderContext.SequenceContext, pluginSpecificOptions, LegacyFileType.TXT))
            {
                pluginSpecificOptionsSummary = fcd.PluginSpecificOptionSummary;
            }
            return pluginSpecificOptionsSummary;
        }

        /// <summary>
        /// Displays help for plug-in specific options.
        /// </summary>
        /// <remarks>
        /// This method gets called when the user presses the help button next to the plugin options picker control. 
        /// Plug-ins should provide help on behavior of options and available options. 
        /// For example, for a plug-in that handles a text based option, a good help resource would be a text-file containing a list of options and their semantics. 
        /// </remarks>
        /// <param name="propertyLoaderContext"> The PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine
        /// reference and the position in the UI from where the Property Loader was activated.
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="pluginSpecificOptions"> Plug-in properties stored within a property object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic),
        /// or<paramref name="pluginSpecificOptions"/> is a null reference (Nothing in Visual Basic)</exception>
        public void DisplayPluginSpecificOptionsHelp(PropertyLoaderContext propertyLoaderContext, PropertyObject pluginSpecificOptions)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }
            if (pluginSpecificOptions == null)
            {
                throw new ArgumentNullException("pluginSpecificOptions");
            }

            // The dialog is created just to display help, and it is disposed afterwards.
            using(FileConfigurationDialog fcd = new FileConfigurationDialog(propertyLoaderContext.SequenceContext, pluginSpecificOptions, LegacyFileType.TXT))
            {
                fcd.DisplayHelp();
            }
        }

        /// <summary>
        /// This method is called when the property loader is initially cheacked to determine how to display any overrides.
        /// </summary>
        /// <remarks>
        /// This method allows the plug-in to tell the Property Loader about override characteristics of plug-in
        /// 1. <b>SupportsExport</b> - Specifies whether the plug-in supports exporting of properties from a 
        /// destination sequence file to the source or not.
        /// 2. <b>OverridePropertyNotPresentInDestination</b> - Specifies whether to use the default action or customized action
        /// to override the source properties that are not present in the destination.
        /// 3. <b>PropertyNotPresentInDestinationAction</b> - Specifies the customized action to override the source properties 
        /// that are not present in the destination.
        /// 4. <b>OverridePropertyNotPresentInSource</b> - Specifies whether to use the default action or customized action
        /// to override the source properties that are not present in the destination.
        /// 5. <b>PropertyNotPresentInSourceAction</b> - Specifies the customized action to override the soure properties 
        /// that are not present in the destination.
        /// 6. <b>StepUniqueId</b> - Specifies the uniqueness of the step property.
        /// </remarks>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated. 
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="propertyLoaderOverrideOptions">Plug-in properties stored within a property object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderOverrideOptions"/> is a null reference (Nothing in Visual Basic)</exception>
        public void GetOverrideOption(PropertyLoaderContext propertyLoaderContext, OverrideOptions propertyLoaderOverrideOptions)
        {
            // The context parameter is not checked because this method never reads it.
            if (propertyLoaderOverrideOptions == null)
            {
                throw new ArgumentNullException("propertyLoaderOverrideOptions");
            }

            // To be consistent with the default behaviour, which is setting SupportsExport to true.
            propertyLoaderOverrideOptions.SupportsExport = false;

            // Source properties that have no matching destination property are deleted rather than
            // kept.
            propertyLoaderOverrideOptions.OverridePropertyNotPresentInDestination = true;
            propertyLoaderOverrideOptions.PropertyNotPresentInDestinationAction = PropertyNotPresentInDestination.Delete;

            // Destination properties that have no matching source property are also deleted, so
            // the two sides match after import.
            propertyLoaderOverrideOptions.OverridePropertyNotPresentInSource = true;
            propertyLoaderOverrideOptions.PropertyNotPresentInSourceAction = PropertyNotPresentInSource.Delete;

            // Steps are matched between source and destination by their name.
            propertyLoaderOverrideOptions.StepUniqueId = LegacySourceConstants.StepUniqueId;
        }

        /// <summary>
        /// Called when options need to be configured.
        /// </summary>
        /// <remarks>
        /// This method is called when the user presses the configure button next to the plug-in options picker, 
        /// the plug-in gets called to specify additional configuration options. 
        /// </remarks>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated.
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param> 
        /// <param name="options">Plug-in properties stored within a property object.</param>
        /// <param name="sequenceFileLoader">SequenceFileLoader contains the context for the import or the export operation.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="options"/> is a null reference (Nothing in Visual Basic).</exception>
        public void ConfigurePluginSpecificOptions(PropertyLoaderContext propertyLoaderContext, PropertyObject options, SequenceFileLoader sequenceFileLoader)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }
            
            using(FileConfigurationDialog fcd = new FileConfigurationDialog(propertyLoaderContext.SequenceContext, options, LegacyFileType.TXT))
            {
                // A host window handle of zero means there is no host main window, so the dialog
                // opens without an owner.
                if (propertyLoaderContext.Engine.AppMainHwnd == 0)
                {
                    fcd.ShowDialog();
                }
                else
                {
                    // The dialog is centred over the host window that owns it.
                    fcd.StartPosition = FormStartPosition.CenterParent;
                    NativeWindow nativeWindow = MiscHelper.GetWindowFromHost(propertyLoaderContext.Engine.AppMainHwnd);
                    try
                    {
                        fcd.ShowDialog(nativeWindow);
                    }
                    finally
                    {
                        // ReleaseHandle runs in finally, so the wrapper lets go of the host's
                        // window even if the dialog throws. The window itself belongs to the host
                        // and is not destroyed.
                        nativeWindow.ReleaseHandle();
                    }
                }
            }
        }

        /// <summary>
        /// Called when the user chooses to perform an import.
        /// </summary>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated. 
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="sequenceFileLoader">SequenceFileLoader contains the context for the import or the export operation.</param>
        /// <param name="importOptions">Import options to be used.</param>
        /// <param name="pluginSpecificOptions">Plug-in properties stored within a property object.</param>
        /// <param name="importSummary">Summary of operations performed on the source.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="sequenceFileLoader"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="importOptions"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="pluginSpecificOptions"/> is a null reference (Nothing in Visual Basic)</exception>
        public void Import(PropertyLoaderContext propertyLoaderContext, SequenceFileLoader sequenceFileLoader, ImportOptions importOptions, PropertyObject pluginSpecificOptions, out string importSummary)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }
            if (sequenceFileLoader == null)
            {
                throw new ArgumentNullException("sequenceFileLoader");
            }
            if (importOptions == null)
            {
                throw new ArgumentNullException("importOptions");
            }
            if(pluginSpecificOptions == null)
            {
                throw new ArgumentNullException("pluginSpecificOptions");
            }

            // The file type passed here decides the parsing, and TXT reads tab-delimited text.
            LegacyFileImport.Import(propertyLoaderContext, sequenceFileLoader, pluginSpecificOptions, importOptions, LegacyFileType.TXT);
            // The summary is always empty, and it is set only after a successful import, because
            // an exception leaves this line unreached.
            importSummary = string.Empty;
        }

        /// <summary>
        /// Called when the user chooses to perform an import.
        /// </summary>
        /// <remarks>
        /// This method gets called just before the import occurs that allows additional interation with the user.
        /// </remarks>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated. 
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="sequenceFileLoader">SequenceFileLoader contains the context for the import or the export operation.</param>
        /// <param name="importOptions">Import options to be used.</param>
        /// <param name="pluginSpecificOptions">Plug-in properties stored within a property object.</param>
        public void ValidateImport(PropertyLoaderContext propertyLoaderContext, SequenceFileLoader sequenceFileLoader, ImportOptions importOptions, PropertyObject pluginSpecificOptions)
        {
            // TXT does not require special validation, because it is a target/source based plugin.
        }

        /// <summary>
        /// Called when a user has just begun selecting the options for a forthcoming import.
        /// </summary>
        /// <remarks>
        /// This function returns a complete set of source properties that can be imported as well as a subset 
        /// of groups that should be selected in the UI by default. The plug-in can use the property soure groups 
        /// and the options that are passed in to restrict this set of properties before handing it back to the TestStand property loader return parameters.
        /// </remarks>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated. 
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="importPropertyItems">Property data in the source.</param>
        /// <param name="propertySourceGroups">Property source groups in the source.</param>
        /// <param name="options">Property loader options.</param>
        /// <param name="pluginSpecificOptions">Plug-in properties stored within a property object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="importPropertyItems"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="propertySourceGroups"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="pluginSpecificOptions"/> is a null reference (Nothing in Visual Basic)</exception>
        public void GetImportPropertyItems(PropertyLoaderContext propertyLoaderContext, ImportPropertyItems importPropertyItems, PropertySourceGroups propertySourceGroups, Options options, PropertyObject pluginSpecificOptions)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }
            if (importPropertyItems == null)
            {
                throw new ArgumentNullException("importPropertyItems");
            }
            if (propertySourceGroups == null)
            {
                throw new ArgumentNullException("propertySourceGroups");
            }
            if (pluginSpecificOptions == null)
            {
                throw new ArgumentNullException("pluginSpecificOptions");
            }

            // The options parameter is not passed on. Only the plug-in specific options and the
            // file type decide which items are offered.
            LegacyFileImport.GetImportPropertyItems(propertyLoaderContext, importPropertyItems, propertySourceGroups, pluginSpecificOptions, LegacyFileType.TXT);
        }

        #endregion
    }

    #endregion

    #region NI Legacy CSV plug-in

    /// <summary>
    /// This external plug-in allows a property loader to import properties from Legacy Comma Delimited Text (*.csv) files.
    /// </summary>
    partial class LegacyCsvPropertyLoaderPlugin : IPropertyLoaderPlugin
    {
        #region Constructor

        /// <summary>
        /// Initializes the plugin instance.
        /// </summary>
        /// <remarks>
        /// One instance of this class is created per Engine instance. 
        /// Any state maintained by a class will be shared across all 
        /// Property Loader instances using this Engine instance.
        /// </remarks>
        public LegacyCsvPropertyLoaderPlugin()
        { }

        #endregion

        #region IPropertyLoaderPlugin implementation

        /// <summary>
        /// This method returns information about the plug-in.
        /// </summary>
        /// <remarks>
        /// This method allows the plug-in to tell the Property Loader about the following characteristics of the plug-in.
        /// 1. <b>ID</b> - Specifies the unique id for the plug-in.
        /// 2. <b>Type</b> - Specifies the supported source type for the plug-in.
        /// 3. <b>Description</b> - Describes plug-in.
        /// 4. <b>FormatDescription</b> - Describes the format of the data on the source side.
        /// 5. <b>Extension</b> - Extension of the source file or file format that you need to import to the Source
        /// or export to in case of file sources.
        /// 6. <b>IconName</b> - (Optional) Specify the name of the plug-in icon. The file should be present alongwith 
        /// the plug-in dll in the same folder in case you want to display the icon for your plug-in,.
        /// </remarks>
        /// <param name="pluginInformation">Implmentation of NI_PropertyLoaderLibrary.PropertyLoaderPluginInfo</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="pluginInformation"/> is a null reference (Nothing in Visual Basic)</exception>
        public void GetPluginInformation(PropertyLoaderPluginInfo pluginInformation)
        {
            if (pluginInformation == null)
            {
                throw new ArgumentNullException("pluginInformation");
            }

            // This identifier must differ from the TXT and Excel identifiers so the loader can
            // tell the plug-ins apart.
            pluginInformation.Id = "E713C9AC-B38F-4069-A53A-23246302E16A";
            pluginInformation.Type = SourceType.File;
            pluginInformation.Description = "NI Legacy CSV File Format";
            pluginInformation.FormatDescription = "NI Legacy Comma Delimited Text (*.csv)";
            // Files are matched by this extension, which has no leading dot.
            pluginInformation.Extension = "csv";
            pluginInformation.IconName = "ni_file.ico";
        }

        /// <summary>
        /// Returns a PropertyObject containing the current set of plug-in specific options.
        /// </summary>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated. 
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <returns>A property object containing plug-in specific options.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic)</exception>
        public PropertyObject GetPluginSpecificOptions(PropertyLoaderContext propertyLoaderContext)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }

            // Create a new property object to return
            return propertyLoaderContext.Engine.NewPropertyObject(PropertyValueTypes.PropValType_NamedType, false, "NI_LegacyFileImportOptions", 0);
        }

        /// <summary>
        /// Returns a string containing a summary of the current plug-in specific options. 
        /// The options summary string is displayed next to the plugin selection combo box of the properity loader ui.
        /// </summary>
        /// <param name="propertyLoaderContext"> The PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine
        /// reference and the position in the UI from where the Property Loader was activated.
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="pluginSpecificOptions"> Plug-in properties stored within a property object.</param>
        /// <returns> Property Loader Plug-in Specific Option Summary</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic),
        /// or<paramref name="pluginSpecificOptions"/> is a null reference (Nothing in Visual Basic)</exception>
        public string GetPluginSpecificOptionsSummary(PropertyLoaderContext propertyLoaderContext, PropertyObject pluginSpecificOptions)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }
            if (pluginSpecificOptions == null)
            {
                throw new ArgumentNullException("pluginSpecificOptions");
            }

            string pluginSpecificOptionsSummary = String.Empty;
            // The dialog is created without being shown, only so its summary property can be read,
            // and it is disposed right after.
            using (FileConfigurationDialog fcd = new FileConfigurationDialog(propertyLoaderContext.SequenceContext, pluginSpecificOptions, LegacyFileType.CSV))
            {
                pluginSpecificOptionsSummary = fcd.PluginSpecificOptionSummary;
            }
            return pluginSpecificOptionsSummary;
        }

        /// <summary>
        /// Displays help for plug-in specific options.
        /// </summary>
        /// <remarks>
        /// This method gets called when the user presses the help button next to the plugin options picker control. 
        /// Plug-ins should provide help on behavior of options and available options. 
        /// For example, for a plug-in that handles a text based option, a good help resource would be a text-file containing a list of options and their semantics. 
        /// </remarks>
        /// <param name="propertyLoaderContext"> The PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine
        /// reference and the position in the UI from where the Property Loader was activated.
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="pluginSpecificOptions"> Plug-in properties stored within a property object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic),
        /// or<paramref name="pluginSpecificOptions"/> is a null reference (Nothing in Visual Basic)</exception>
        public void DisplayPluginSpecificOptionsHelp(PropertyLoaderContext propertyLoaderContext, PropertyObject pluginSpecificOptions)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }
            if (pluginSpecificOptions == null)
            {
                throw new ArgumentNullException("pluginSpecificOptions");
            }

            // The CSV file type is passed so the dialog shows help for comma-delimited sources.
            using (FileConfigurationDialog fcd = new FileConfigurationDialog(propertyLoaderContext.SequenceContext, pluginSpecificOptions, LegacyFileType.CSV))
            {
                fcd.DisplayHelp();
            }
        }

        /// <summary>
        /// This method is called when the property loader is initially cheacked to determine how to display any overrides.
        /// </summary>
        /// <remarks>
        /// This method allows the plug-in to tell the Property Loader about override characteristics of plug-in
        /// 1. <b>SupportsExport</b> - Specifies whether the plug-in supports exporting of properties from a 
        /// destination sequence file to the source or not.
        /// 2. <b>OverridePropertyNotPresentInDestination</b> - Specifies whether to use the default action or customized action
        /// to override the source properties that are not present in the destination.
        /// 3. <b>PropertyNotPresentInDestinationAction</b> - Specifies the customized action to override the source properties 
        /// that are not present in the destination.
        /// 4. <b>OverridePropertyNotPresentInSource</b> - Specifies whether to use the default action or customized action
        /// to override the source properties that are not present in the destination.
        /// 5. <b>PropertyNotPresentInSourceAction</b> - Specifies the customized action to override the soure properties 
        /// that are not present in the destination.
        /// 6. <b>StepUniqueId</b> - Specifies the uniqueness of the step property.
        /// </remarks>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated. 
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="propertyLoaderOverrideOptions">Plug-in properties stored within a property object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderOverrideOptions"/> is a null reference (Nothing in Visual Basic)</exception>
        public void GetOverrideOption(PropertyLoaderContext propertyLoaderContext, OverrideOptions propertyLoaderOverrideOptions)
        {
            // Only the override options are checked, because the context is not used.
            if (propertyLoaderOverrideOptions == null)
            {
                throw new ArgumentNullException("propertyLoaderOverrideOptions");
            }

            // To be consistent with the default behaviour, which is setting SupportsExport to true.
            propertyLoaderOverrideOptions.SupportsExport = false;

            // As with the TXT plug-in, unmatched source properties are deleted.
            propertyLoaderOverrideOptions.OverridePropertyNotPresentInDestination = true;
            propertyLoaderOverrideOptions.PropertyNotPresentInDestinationAction = PropertyNotPresentInDestination.Delete;

            // Unmatched destination properties are deleted as well.
            propertyLoaderOverrideOptions.OverridePropertyNotPresentInSource = true;
            propertyLoaderOverrideOptions.PropertyNotPresentInSourceAction = PropertyNotPresentInSource.Delete;

            // Steps are identified by name, so two steps with the same name cannot be told apart
            // in a match.
            propertyLoaderOverrideOptions.StepUniqueId = LegacySourceConstants.StepUniqueId;
        }

        /// <summary>
        /// Called when options need to be configured.
        /// </summary>
        /// <remarks>
        /// This method is called when the user presses the configure button next to the plug-in options picker, 
        /// the plug-in gets called to specify additional configuration options. 
        /// </remarks>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated.
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param> 
        /// <param name="options">Plug-in properties stored within a property object.</param>
        /// <param name="sequenceFileLoader">SequenceFileLoader contains the context for the import or the export operation.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="options"/> is a null reference (Nothing in Visual Basic).</exception>
        public void ConfigurePluginSpecificOptions(PropertyLoaderContext propertyLoaderContext, PropertyObject options, SequenceFileLoader sequenceFileLoader)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            // The CSV file type makes the dialog configure comma-delimited options.
            using (FileConfigurationDialog fcd = new FileConfigurationDialog(propertyLoaderContext.SequenceContext, options, LegacyFileType.CSV))
            {
                // A zero handle means no host window is available, so the dialog is shown without
                // an owner.
                if (propertyLoaderContext.Engine.AppMainHwnd == 0)
                {
                    fcd.ShowDialog();
                }
                else
                {
                    fcd.StartPosition = FormStartPosition.CenterParent;
                    // The host's raw window handle is wrapped so it can own the dialog. The
                    // wrapper must be released after the dialog closes.
                    NativeWindow nativeWindow = MiscHelper.GetWindowFromHost(propertyLoaderContext.Engine.AppMainHwnd);
                    try
                    {
                        fcd.ShowDialog(nativeWindow);
                    }
                    finally
                    {
                        // Releasing in finally detaches the wrapper on every path without
                        // destroying the host window.
                        nativeWindow.ReleaseHandle();
                    }
                }
            }
        }

        /// <summary>
        /// Called when the user chooses to perform an import.
        /// </summary>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated. 
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="sequenceFileLoader">SequenceFileLoader contains the context for the import or the export operation.</param>
        /// <param name="importOptions">Import options to be used.</param>
        /// <param name="pluginSpecificOptions">Plug-in properties stored within a property object.</param>
        /// <param name="importSummary">Summary of operations performed on the source.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="sequenceFileLoader"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="importOptions"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="pluginSpecificOptions"/> is a null reference (Nothing in Visual Basic)</exception>
        public void Import(PropertyLoaderContext propertyLoaderContext, SequenceFileLoader sequenceFileLoader, ImportOptions importOptions, PropertyObject pluginSpecificOptions, out string importSummary)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }
            if (sequenceFileLoader == null)
            {
                throw new ArgumentNullException("sequenceFileLoader");
            }
            if (importOptions == null)
            {
                throw new ArgumentNullException("importOptions");
            }
            if (pluginSpecificOptions == null)
            {
                throw new ArgumentNullException("pluginSpecificOptions");
            }

            // The CSV file type makes the shared import code parse comma-delimited text.
            LegacyFileImport.Import(propertyLoaderContext, sequenceFileLoader, pluginSpecificOptions, importOptions, LegacyFileType.CSV);
            // The summary is left empty on success, and it is never assigned when the import
            // throws.
            importSummary = string.Empty;
        }

        /// <summary>
        /// Called when the user chooses to perform an import.
        /// </summary>
        /// <remarks>
        /// This method gets called just before the import occurs that allows additional interation with the user.
        /// </remarks>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated. 
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="sequenceFileLoader">SequenceFileLoader contains the context for the import or the export operation.</param>
        /// <param name="importOptions">Import options to be used.</param>
        /// <param name="pluginSpecificOptions">Plug-in properties stored within a property object.</param>
        public void ValidateImport(PropertyLoaderContext propertyLoaderContext, SequenceFileLoader sequenceFileLoader, ImportOptions importOptions, PropertyObject pluginSpecificOptions)
        {
            // CSV does not require special validation, because it is a target/source based plugin.
        }

        /// <summary>
        /// Called when a user has just begun selecting the options for a forthcoming import.
        /// </summary>
        /// <remarks>
        /// This function returns a complete set of source properties that can be imported as well as a subset 
        /// of groups that should be selected in the UI by default. The plug-in can use the property soure groups 
        /// and the options that are passed in to restrict this set of properties before handing it back to the TestStand property loader return parameters.
        /// </remarks>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated. 
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="importPropertyItems">Property data in the source.</param>
        /// <param name="propertySourceGroups">Property source groups in the source.</param>
        /// <param name="options">Property loader options.</param>
        /// <param name="pluginSpecificOptions">Plug-in properties stored within a property object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="importPropertyItems"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="propertySourceGroups"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="pluginSpecificOptions"/> is a null reference (Nothing in Visual Basic)</exception>
        public void GetImportPropertyItems(PropertyLoaderContext propertyLoaderContext, ImportPropertyItems importPropertyItems, PropertySourceGroups propertySourceGroups, Options options, PropertyObject pluginSpecificOptions)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }
            if (importPropertyItems == null)
            {
                throw new ArgumentNullException("importPropertyItems");
            }
            if (propertySourceGroups == null)
            {
                throw new ArgumentNullException("propertySourceGroups");
            }
            if (pluginSpecificOptions == null)
            {
                throw new ArgumentNullException("pluginSpecificOptions");
            }

            // The options argument is ignored, and the item list depends only on the plug-in
            // options and the CSV file type.
            LegacyFileImport.GetImportPropertyItems(propertyLoaderContext, importPropertyItems, propertySourceGroups, pluginSpecificOptions, LegacyFileType.CSV);
        }

        #endregion
    }

    #endregion

    #region NI Legacy Excel plug-in

    /// <summary>
    /// This external plug-in allows a property loader to import properties from Excel files.
    /// </summary>
    partial class LegacyExcelPropertyLoaderPlugin : IPropertyLoaderPlugin
    {
        #region Constructor

        /// <summary>
        /// Initializes the plugin instance.
        /// </summary>
        /// <remarks>
        /// One instance of this class is created per Engine instance. 
        /// Any state maintained by a class will be shared across all 
        /// Property Loader instances using this Engine instance.
        /// </remarks>
        public LegacyExcelPropertyLoaderPlugin()
        { }

        #endregion

        #region IPropertyLoaderPlugin implementation

        /// <summary>
        /// This method returns information about the plug-in.
        /// </summary>
        /// <remarks>
        /// This method allows the plug-in to tell the Property Loader about the following characteristics of the plug-in.
        /// 1. <b>ID</b> - Specifies the unique id for the plug-in.
        /// 2. <b>Type</b> - Specifies the supported source type for the plug-in.
        /// 3. <b>Description</b> - Describes plug-in.
        /// 4. <b>FormatDescription</b> - Describes the format of the data on the source side.
        /// 5. <b>Extension</b> - Extension of the source file or file format that you need to import to the Source
        /// or export to in case of file sources.
        /// 6. <b>IconName</b> - (Optional) Specify the name of the plug-in icon. The file should be present alongwith 
        /// the plug-in dll in the same folder in case you want to display the icon for your plug-in,.
        /// </remarks>
        /// <param name="pluginInformation">Implmentation of NI_PropertyLoaderLibrary.PropertyLoaderPluginInfo</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="pluginInformation"/> is a null reference (Nothing in Visual Basic)</exception>
        public void GetPluginInformation(PropertyLoaderPluginInfo pluginInformation)
        {
            if (pluginInformation == null)
            {
                throw new ArgumentNullException("pluginInformation");
            }

            // This is the Excel plug-in's own fixed identifier, and it is distinct from the TXT
            // and CSV ones.
            pluginInformation.Id = "F0FB00A1-4C07-48EB-91B0-FADA53B589A8";
            pluginInformation.Type = SourceType.File;
            pluginInformation.Description = "NI Legacy Excel File Format";
            pluginInformation.FormatDescription = "NI Legacy Excel File (*.xls)";
            // Only .xls files are matched by this extension.
            pluginInformation.Extension = "xls";
            pluginInformation.IconName = "ni_file.ico";
        }

        /// <summary>
        /// Returns a PropertyObject containing the current set of plug-in specific options.
        /// </summary>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated. 
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <returns>A property object containing plug-in specific options.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic)</exception>
        public PropertyObject GetPluginSpecificOptions(PropertyLoaderContext propertyLoaderContext)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }

            // Create a new property object to return
            return propertyLoaderContext.Engine.NewPropertyObject(PropertyValueTypes.PropValType_NamedType, false, "NI_LegacyFileImportOptions", 0);
        }

        /// <summary>
        /// Returns a string containing a summary of the current plug-in specific options. 
        /// The options summary string is displayed next to the plugin selection combo box of the properity loader ui.
        /// </summary>
        /// <param name="propertyLoaderContext"> The PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine
        /// reference and the position in the UI from where the Property Loader was activated.
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="pluginSpecificOptions"> Plug-in properties stored within a property object.</param>
        /// <returns> Property Loader Plug-in Specific Option Summary</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic),
        /// or<paramref name="pluginSpecificOptions"/> is a null reference (Nothing in Visual Basic)</exception>
        public string GetPluginSpecificOptionsSummary(PropertyLoaderContext propertyLoaderContext, PropertyObject pluginSpecificOptions)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }
            if (pluginSpecificOptions == null)
            {
                throw new ArgumentNullException("pluginSpecificOptions");
            }

            string pluginSpecificOptionsSummary = String.Empty;
            // The dialog exists only long enough to read the summary, and the using block disposes
            // it.
            using (FileConfigurationDialog fcd = new FileConfigurationDialog(propertyLoaderContext.SequenceContext, pluginSpecificOptions, LegacyFileType.Excel))
            {
                pluginSpecificOptionsSummary = fcd.PluginSpecificOptionSummary;
            }
            return pluginSpecificOptionsSummary;
        }

        /// <summary>
        /// Displays help for plug-in specific options.
        /// </summary>
        /// <remarks>
        /// This method gets called when the user presses the help button next to the plugin options picker control. 
        /// Plug-ins should provide help on behavior of options and available options. 
        /// For example, for a plug-in that handles a text based option, a good help resource would be a text-file containing a list of options and their semantics. 
        /// </remarks>
        /// <param name="propertyLoaderContext"> The PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine
        /// reference and the position in the UI from where the Property Loader was activated.
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="pluginSpecificOptions"> Plug-in properties stored within a property object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic),
        /// or<paramref name="pluginSpecificOptions"/> is a null reference (Nothing in Visual Basic)</exception>
        public void DisplayPluginSpecificOptionsHelp(PropertyLoaderContext propertyLoaderContext, PropertyObject pluginSpecificOptions)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }
            if (pluginSpecificOptions == null)
            {
                throw new ArgumentNullException("pluginSpecificOptions");
            }

            // The Excel file type selects the spreadsheet help.
            using (FileConfigurationDialog fcd = new FileConfigurationDialog(propertyLoaderContext.SequenceContext, pluginSpecificOptions, LegacyFileType.Excel))
            {
                fcd.DisplayHelp();
            }
        }

        /// <summary>
        /// This method is called when the property loader is initially cheacked to determine how to display any overrides.
        /// </summary>
        /// <remarks>
        /// This method allows the plug-in to tell the Property Loader about override characteristics of plug-in
        /// 1. <b>SupportsExport</b> - Specifies whether the plug-in supports exporting of properties from a 
        /// destination sequence file to the source or not.
        /// 2. <b>OverridePropertyNotPresentInDestination</b> - Specifies whether to use the default action or customized action
        /// to override the source properties that are not present in the destination.
        /// 3. <b>PropertyNotPresentInDestinationAction</b> - Specifies the customized action to override the source properties 
        /// that are not present in the destination.
        /// 4. <b>OverridePropertyNotPresentInSource</b> - Specifies whether to use the default action or customized action
        /// to override the source properties that are not present in the destination.
        /// 5. <b>PropertyNotPresentInSourceAction</b> - Specifies the customized action to override the soure properties 
        /// that are not present in the destination.
        /// 6. <b>StepUniqueId</b> - Specifies the uniqueness of the step property.
        /// </remarks>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated. 
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="propertyLoaderOverrideOptions">Plug-in properties stored within a property object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderOverrideOptions"/> is a null reference (Nothing in Visual Basic)</exception>
        public void GetOverrideOption(PropertyLoaderContext propertyLoaderContext, OverrideOptions propertyLoaderOverrideOptions)
        {
            // The context is not checked because it is never read in this method.
            if (propertyLoaderOverrideOptions == null)
            {
                throw new ArgumentNullException("propertyLoaderOverrideOptions");
            }

            // To be consistent with the default behaviour, which is setting SupportsExport to true.
            propertyLoaderOverrideOptions.SupportsExport = false;

            // Source properties with no match in the destination are deleted.
            propertyLoaderOverrideOptions.OverridePropertyNotPresentInDestination = true;
            propertyLoaderOverrideOptions.PropertyNotPresentInDestinationAction = PropertyNotPresentInDestination.Delete;

            // Destination properties with no match in the source are deleted.
            propertyLoaderOverrideOptions.OverridePropertyNotPresentInSource = true;
            propertyLoaderOverrideOptions.PropertyNotPresentInSourceAction = PropertyNotPresentInSource.Delete;

            // Steps are matched by name, as in the other file plug-ins.
            propertyLoaderOverrideOptions.StepUniqueId = LegacySourceConstants.StepUniqueId;
        }

        /// <summary>
        /// Called when options need to be configured.
        /// </summary>
        /// <remarks>
        /// This method is called when the user presses the configure button next to the plug-in options picker, 
        /// the plug-in gets called to specify additional configuration options. 
        /// </remarks>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated.
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param> 
        /// <param name="options">Plug-in properties stored within a property object.</param>
        /// <param name="sequenceFileLoader">SequenceFileLoader contains the context for the import or the export operation.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="options"/> is a null reference (Nothing in Visual Basic).</exception>
        public void ConfigurePluginSpecificOptions(PropertyLoaderContext propertyLoaderContext, PropertyObject options, SequenceFileLoader sequenceFileLoader)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            // The Excel file type makes the dialog offer spreadsheet options.
            using (FileConfigurationDialog fcd = new FileConfigurationDialog(propertyLoaderContext.SequenceContext, options, LegacyFileType.Excel))
            {
                // With no host main window, the dialog is shown unowned, using its default start
                // position.
                if (propertyLoaderContext.Engine.AppMainHwnd == 0)
                {
                    fcd.ShowDialog();
                }
                else
                {
                    fcd.StartPosition = FormStartPosition.CenterParent;
                    // This wraps the host's window handle so it can act as the modal owner of the
                    // dialog.
                    NativeWindow nativeWindow = MiscHelper.GetWindowFromHost(propertyLoaderContext.Engine.AppMainHwnd);
                    try
                    {
                        fcd.ShowDialog(nativeWindow);
                    }
                    finally
                    {
                        // The wrapper is released even if the dialog throws, and the host keeps
                        // ownership of its window.
                        nativeWindow.ReleaseHandle();
                    }
                }
            }
        }

        /// <summary>
        /// Called when the user chooses to perform an import.
        /// </summary>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated. 
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="sequenceFileLoader">SequenceFileLoader contains the context for the import or the export operation.</param>
        /// <param name="importOptions">Import options to be used.</param>
        /// <param name="pluginSpecificOptions">Plug-in properties stored within a property object.</param>
        /// <param name="importSummary">Summary of operations performed on the source.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="sequenceFileLoader"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="importOptions"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="pluginSpecificOptions"/> is a null reference (Nothing in Visual Basic)</exception>
        public void Import(PropertyLoaderContext propertyLoaderContext, SequenceFileLoader sequenceFileLoader, ImportOptions importOptions, PropertyObject pluginSpecificOptions, out string importSummary)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }
            if (sequenceFileLoader == null)
            {
                throw new ArgumentNullException("sequenceFileLoader");
            }
            if (importOptions == null)
            {
                throw new ArgumentNullException("importOptions");
            }
            if (pluginSpecificOptions == null)
            {
                throw new ArgumentNullException("pluginSpecificOptions");
            }

            // The Excel file type routes the shared import code to spreadsheet reading.
            LegacyFileImport.Import(propertyLoaderContext, sequenceFileLoader, pluginSpecificOptions, importOptions, LegacyFileType.Excel);
            // The summary is always empty, and it is only reached when the import does not throw.
            importSummary = string.Empty;
        }

        /// <summary>
        /// Called when the user chooses to perform an import.
        /// </summary>
        /// <remarks>
        /// This method gets called just before the import occurs that allows additional interation with the user.
        /// </remarks>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated. 
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="sequenceFileLoader">SequenceFileLoader contains the context for the import or the export operation.</param>
        /// <param name="importOptions">Import options to be used.</param>
        /// <param name="pluginSpecificOptions">Plug-in properties stored within a property object.</param>
        public void ValidateImport(PropertyLoaderContext propertyLoaderContext, SequenceFileLoader sequenceFileLoader, ImportOptions importOptions, PropertyObject pluginSpecificOptions)
        {
            // Excel does not require special validation, because it is a target/source based plugin.
        }

        /// <summary>
        /// Called when a user has just begun selecting the options for a forthcoming import.
        /// </summary>
        /// <remarks>
        /// This function returns a complete set of source properties that can be imported as well as a subset 
        /// of groups that should be selected in the UI by default. The plug-in can use the property soure groups 
        /// and the options that are passed in to restrict this set of properties before handing it back to the TestStand property loader return parameters.
        /// </remarks>
        /// <param name="propertyLoaderContext">PropertyLoaderContext contains the NationalInstruments.TestStand.Interop.API.Engine 
        /// reference and the position in the UI from where the Property Loader was activated. 
        /// Plug-in writers will use the property loader context to access step settings values in the running sequence.</param>
        /// <param name="importPropertyItems">Property data in the source.</param>
        /// <param name="propertySourceGroups">Property source groups in the source.</param>
        /// <param name="options">Property loader options.</param>
        /// <param name="pluginSpecificOptions">Plug-in properties stored within a property object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyLoaderContext"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="importPropertyItems"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="propertySourceGroups"/> is a null reference (Nothing in Visual Basic), 
        /// or <paramref name="pluginSpecificOptions"/> is a null reference (Nothing in Visual Basic)</exception>
        public void GetImportPropertyItems(PropertyLoaderContext propertyLoaderContext, ImportPropertyItems importPropertyItems, PropertySourceGroups propertySourceGroups, Options options, PropertyObject pluginSpecificOptions)
        {
            if (propertyLoaderContext == null)
            {
                throw new ArgumentNullException("propertyLoaderContext");
            }
            if (importPropertyItems == null)
            {
                throw new ArgumentNullException("importPropertyItems");
            }
            if (propertySourceGroups == null)
            {
                throw new ArgumentNullException("propertySourceGroups");
            }
            if (pluginSpecificOptions == null)
            {
                throw new ArgumentNullException("pluginSpecificOptions");
            }

            // The Options argument is not used, so only the plug-in options and the Excel file
            // type shape the returned items.
            LegacyFileImport.GetImportPropertyItems(propertyLoaderContext, importPropertyItems, propertySourceGroups, pluginSpecificOptions, LegacyFileType.Excel);
        }

        #endregion
    }

    #endregion
}
