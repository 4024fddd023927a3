using System;
using System.Windows.Forms;
using System.ComponentModel.Composition;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.PropertyLoader;
using NationalInstruments.TestStand.Utility;
using NationalInstruments.TestStand.PropertyLoader.Utility;
using NationalInstruments.TestStand.Utility.Logging;

namespace NationalInstruments.TestStand.PropertyLoader.DorraVia
{
    /// <summary>
    /// This class is associated with the NI Legacy Database format. It is used when importing step setting data formatted as a legacy database.
    /// </summary>
    [Export(typeof(IPropertyLoaderPlugin))]
    internal class LegacyDatabasePropertyLoaderPlugin : IPropertyLoaderPlugin
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LegacyDatabasePropertyLoaderPlugin()
        {
        }

        /// <summary>
        /// Get information about this PropertyLoader plugin.
        /// </summary>
        /// <param name="pluginInformation">Pass by reference out parameter. A class that this method populates to provide information about this PropertyLoader plugin.</param>
        public void GetPluginInformation(PropertyLoaderPluginInfo pluginInformation)
        {
            // The host passes this object in and reads the fields back, so a null argument is
            // rejected rather than silently producing no plugin information.
            if (pluginInformation == null)
                throw new ArgumentNullException("pluginInformation");

            // This identifier is how the loader tells plugins apart; changing it makes previously
            // saved configurations that name this plugin no longer match it.
            pluginInformation.Id = "AD1C0092-ED09-4411-B608-E8DB10377A34";
            // Declaring step-setting as the source type limits this plugin to importing values
            // into step properties.
            pluginInformation.Type = SourceType.eSourceStepSetting;
            pluginInformation.Description = "NI Legacy Database";
            pluginInformation.FormatDescription = "NI Legacy Database";
            // The icon path is relative and is resolved by the host, so only the file name part
            // under PropertyLoader is chosen here.
            pluginInformation.IconName = @"PropertyLoader\ViewDatabase.ico";
        }

        /// <summary>
        /// Create and return a new PropertyObject containing any plugin-specific options. 
        /// </summary>
        /// <param name="propertyLoaderContext">An object containing information about the loader, the target which is being loaded, and what operation is being performed.</param>
        /// <returns> Returns a new PropertyObject containing any plugin-specific options.</returns>
        public PropertyObject GetPluginSpecificOptions(PropertyLoaderContext propertyLoaderContext)
        {
            if (propertyLoaderContext == null)
                throw new ArgumentNullException("propertyLoaderContext");

            // The container is created empty here and named so that the options dialog and the
            // importer can find and fill fields such as StartMarkerExpr and EndMarkerExpr on it.
            return propertyLoaderContext.Engine.NewPropertyObject(PropertyValueTypes.PropValType_Container,
                                                                  false,
                                                                  "NI_LegacyDatabaseImportOptions", 0);
        }

        /// <summary>
        /// Display the options dialog for this plugin and return a description of the plugin-specific options option that can be used in the UI.
        /// </summary>
        /// <param name="propertyLoaderContext">An object containing information about the loader, the target which is being loaded, and what operation is being performed.</param>
        /// <param name="pluginSpecificOptions">PropertyObject containing the plugin-specific options. For details about what is contained in this PropertyObject see the GetPluginSpecificOptions.</param>
        /// <returns>Returns a string containing the description of the plugin-specific options.</returns>
        public string GetPluginSpecificOptionsSummary(PropertyLoaderContext propertyLoaderContext, PropertyObject pluginSpecificOptions)
        {
            if (propertyLoaderContext == null)
                throw new ArgumentNullException("propertyLoaderContext");
            if (pluginSpecificOptions == null)
                throw new ArgumentNullException("pluginSpecificOptions");

            string strPluginSpecificOptionSummary = "";

            // The dialog is built only to compute the summary text and is never shown; the using
            // block disposes its window resources right away.
            using (DatabaseConfigurationDialog dcd = new DatabaseConfigurationDialog(propertyLoaderContext.SequenceContext,
                                                                                      pluginSpecificOptions))
            {
                strPluginSpecificOptionSummary = dcd.PluginSpecificOptionSummary;
            }

            return strPluginSpecificOptionSummary;
        }

        /// <summary>
        ///  Display the help dialog for this plugin's options.
        /// </summary>
        /// <param name="propertyLoaderContext">An object containing information about the loader, the target which is being loaded, and what operation is being performed.</param>
        /// <param name="pluginSpecificOptions">PropertyObject containing the plugin-specific options. For details about what is contained in this PropertyObject see the GetPluginSpecificOptions.</param>
        public void DisplayPluginSpecificOptionsHelp(PropertyLoaderContext propertyLoaderContext, PropertyObject pluginSpecificOptions)
        {
            if (propertyLoaderContext == null)
                throw new ArgumentNullException("propertyLoaderContext");
            if (pluginSpecificOptions == null)
                throw new ArgumentNullException("pluginSpecificOptions");

            // A dialog instance is needed only because it owns the help display; disposing it
            // afterwards frees the form even though it was never shown.
            using (DatabaseConfigurationDialog dcd = new DatabaseConfigurationDialog(propertyLoaderContext.SequenceContext,
                                                                                      pluginSpecificOptions))
            {
                dcd.DisplayHelp();
            }
        }

        /// <summary>
        /// Gets the Property Loader Option implemented by this plugin. 
        /// </summary>
        /// <param name="propertyLoaderContext">An object containing information about the loader, the target which is being loaded, and what operation is being performed.</param>
        /// <param name="propertyLoaderOverrideOptions">Pass by reference out parameter. </param>
        public void GetOverrideOption(PropertyLoaderContext propertyLoaderContext, OverrideOptions propertyLoaderOverrideOptions)
        {
            // The context is not used here, so only the options object is checked.
            if (propertyLoaderOverrideOptions == null)
                throw new ArgumentNullException("propertyLoaderOverrideOptions");

            // Import-all and export are both switched off, so the host must not offer those
            // actions for this format.
            propertyLoaderOverrideOptions.SupportsImportAllData                 = false;
            propertyLoaderOverrideOptions.SupportsExport                        = false;

            // Properties found in the source but absent from the step are imported rather than
            // skipped.
            propertyLoaderOverrideOptions.OverridePropertyNotPresentInDestination   = true; 
            propertyLoaderOverrideOptions.PropertyNotPresentInDestinationAction     = PropertyNotPresentInDestination.eImport;
            // Properties missing from the source keep their current values instead of being reset.
            propertyLoaderOverrideOptions.OverridePropertyNotPresentInSource        = true; 
            propertyLoaderOverrideOptions.PropertyNotPresentInSourceAction          = PropertyNotPresentInSource.eLeaveUnchanged;
            // Steps are matched to source rows by name, so renaming a step breaks the link to its
            // imported values.
            propertyLoaderOverrideOptions.StepUniqueId = LegacySourceConstants.StepUniqueId;
        }

        /// <summary>
        /// This method is called when the user is selecting options in the UI. 
        /// 
        /// The plugin developer should use plugin specific option PropertyObject to create UI for collecting plugin specific options. The PropertyObject created in GetPluginSpecificOptions will contain default values, so that they are showed in UI prior to installation. 
        /// </summary>
        /// <param name="propertyLoaderContext">An object containing information about the loader, the target which is being loaded, and what operation is being performed.</param>
        /// <param name="options">PropertyObject containing the plugin-specific options. For details about what is contained in this PropertyObject see the GetPluginSpecificOptions.</param>
        /// <param name="sequenceFileLoader">An object that contains the SequenceFile and information the TestStand PropertyLoader has gathered regarding the source.</param>
        public void ConfigurePluginSpecificOptions(PropertyLoaderContext propertyLoaderContext, PropertyObject options, SequenceFileLoader sequenceFileLoader)
        {
            if (propertyLoaderContext == null)
                throw new ArgumentNullException("propertyLoaderContext");
            if (options == null)
                throw new ArgumentNullException("options");

            using (DatabaseConfigurationDialog dcd = new DatabaseConfigurationDialog(propertyLoaderContext.SequenceContext,
                                                                                      options))
            {
                // A zero main window handle means no host window is available, so the dialog is
                // shown without an owner.
                if (propertyLoaderContext.Engine.AppMainHwnd == 0)
                {
                    dcd.ShowDialog();
                }
                else
                {
                    // Centering on the parent only takes effect when an owner window is passed to
                    // ShowDialog.
                    dcd.StartPosition = FormStartPosition.CenterParent;
                    // The host window is wrapped as a NativeWindow so that it can act as the
                    // dialog's owner and keep the dialog modal to the host.
                    NativeWindow nativeWindow = MiscHelper.GetWindowFromHost(propertyLoaderContext.Engine.AppMainHwnd);

                    try
                    {
                        dcd.ShowDialog(nativeWindow);
                    }
                    finally
                    {
                        // The handle is only released, not destroyed, because the window belongs
                        // to the host; this runs even if the dialog throws.
                        nativeWindow.ReleaseHandle();
                    }
                }
            }
        }

        /// <summary>
        /// This method is called when the PropertyLoader API is used to open properties from a source.
        /// 
        /// What TestStand API method ends up calling this depends on the type of source data in the SequenceFileLoader object.  If
        /// the contains SequenceFileLoader object contains one PropertyLoaderGroup and that PropertyLoaderGroup contains no SequenceLoaders, 
        /// OpenFile() is called.  If the contains SequenceFileLoader object contains multiple PropertyLoaderGroups or a single PropertyLoaderGroup
        /// that contains multiple SequenceLoader objects, OpenSequenceFileFromSource() is called.
        /// 
        /// After the new TestStand PropertyObject API objects have been formed, the PropertyLoader will be 
        /// called to load their properties.
        /// </summary>
        /// <param name="propertyLoaderContext">An object containing information about the loader, the target which is being loaded, and what operation is being performed.</param>
        /// <param name="sequenceFileLoader">An object that contains the SequenceFile and information the TestStand PropertyLoader has gathered regarding the source.</param>
        /// <param name="pluginSpecificOptions">PropertyObject containing the plugin-specific options. For details about what is contained in this PropertyObject see the GetPluginSpecificOptions.</param>
        /// <param name="importOptions">Object that contains the flags that where chosen for importing.</param>
        /// <param name="importSummary">Pass by reference out parameter. A sting that summarizes the results of the Import() method. The value of this string is display in the Source/Output column in the UI when the Import() method finishes.</param>
        /// <exception cref="InvalidOperationException">The operation cannot be performed because a pre-requisite operation needed to complete it is missing. Check the error message for more details.</exception>
        public void Import(PropertyLoaderContext propertyLoaderContext, 
                           SequenceFileLoader sequenceFileLoader, 
                           ImportOptions importOptions,
                           PropertyObject pluginSpecificOptions, out string importSummary)
        {
            if (propertyLoaderContext == null)
                throw new ArgumentNullException("propertyLoaderContext");
            if (sequenceFileLoader == null)
                throw new ArgumentNullException("sequenceFileLoader");
            if (importOptions == null)
                throw new ArgumentNullException("importOptions");
            if (pluginSpecificOptions == null)
                throw new ArgumentNullException("pluginSpecificOptions");

            // Validation happens inside this call, which is why ValidateImport does nothing.
            LegacyDatabaseReader.Import(propertyLoaderContext, sequenceFileLoader, 
                                        pluginSpecificOptions, importOptions);

			// An empty summary leaves the Source/Output column blank after the import.
			importSummary="";
			return;
        }

        /// <summary>
        /// ValidateImport() is called before Import() to give you an opportunity to do more verification right before losing work due to an invalid value being set (for example if the Cluster Identifier property is blank).
        /// </summary>
        /// <param name="propertyLoaderContext">An object containing information about the loader, the target which is being loaded, and what operation is being performed.</param>
        /// <param name="sequenceFileLoader">An object that contains the SequenceFile and information the TestStand PropertyLoader has gathered regarding the source.</param>
        /// <param name="importOptions">Object that contains the flags that where chosen for importing.</param>
        /// <param name="pluginSpecificOptions">PropertyObject containing the plugin-specific options. For details about what is contained in this PropertyObject see the GetPluginSpecificOptions.</param>
        public void ValidateImport(PropertyLoaderContext propertyLoaderContext, SequenceFileLoader sequenceFileLoader, ImportOptions importOptions, PropertyObject pluginSpecificOptions)
        {
            // The validation is done as part of the import itself.
        }

        /// <summary>
        /// Called when the user is choosing which properties to import in the UI. 
        /// </summary>
        /// <param name="propertyLoaderContext">An object containing information about the loader, the target which is being loaded, and what operation is being performed.</param>
        /// <param name="importPropertyItems">An instance of ImportPropertyItems class for the PropertyLoader UI.</param>
        /// <param name="propertySourceGroups">PropertySourceGroups reference contains a collection of PropertySourceGroup.</param>
        /// <param name="options">Object that contains the flags that where chosen for importing.</param>
        /// <param name="pluginSpecificOptions">PropertyObject containing the plugin-specific options. For details about what is contained in this PropertyObject see the GetPluginSpecificOptions.</param>
        public void GetImportPropertyItems(PropertyLoaderContext propertyLoaderContext, ImportPropertyItems importPropertyItems, PropertySourceGroups propertySourceGroups, Options options, PropertyObject pluginSpecificOptions)
        {
        }
    }
}
