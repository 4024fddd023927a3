/*
 * Wraps each native TSDBComponents call so it runs only while the library is loaded from the
 * plugin's own folder. Each public method captures its arguments in a lambda that calls a private
 * method forwarding them unchanged to NativeMethods. CallFunctionInTSDBComponents then loads the
 * library, runs the lambda and frees the library again. It does this on every call, so no loaded
 * state is kept between calls.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

using NationalInstruments.TestStand.Utility;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.PropertyLoader;

namespace NationalInstruments.TestStand.PropertyLoader.DorraVia
{
    static class NativeMethodsWrap
    {
        /// <summary>
        /// The lambda delays the P/Invoke until CallFunctionInTSDBComponents has loaded the
        /// library. Calling NativeMethods directly could fail because the library cannot be found
        /// by name.
        /// </summary>
        internal static int GetImportPropertyItemsForFile(PropertyLoaderContext propertyLoaderContext, ImportPropertyItems importPropertyItems, PropertySourceGroups propertySourceGroups, PropertyObject pluginSpecificOptions, string fieldDelimiter, string sequenceName, StringBuilder errMsg)
        {
            return CallFunctionInTSDBComponents(() => GetImportPropertyItemsForFileInternal(propertyLoaderContext, importPropertyItems, propertySourceGroups, pluginSpecificOptions, fieldDelimiter, sequenceName, errMsg));
        }

        internal static int DoImportFromFile(PropertyLoaderContext propertyLoaderContext, bool useSequenceDefaultValues, SequenceFile seqFile, Sequence sequence, PropertyObject pluginSpecificOptions, PropertyObject selectedProperties, ImportOptions importOptions, string fieldDelimiter, StringBuilder errMsg)
        {
            return CallFunctionInTSDBComponents(() => DoImportFromFileInternal(propertyLoaderContext, useSequenceDefaultValues, seqFile, sequence, pluginSpecificOptions, selectedProperties, importOptions, fieldDelimiter, errMsg));
        }

        internal static int DoImportFromDatabase(PropertyLoaderContext propertyLoaderContext, bool useSequenceDefaultValues, SequenceFile seqFile, Sequence sequence, PropertyObject pluginSpecificOptions, PropertyObject selectedProperties, ImportOptions importOptions, string stepColumnName, string sqlSelectStatement, string sequenceFileName, StringBuilder errMsg)
        {
            return CallFunctionInTSDBComponents(() => DoImportFromDatabaseInternal(propertyLoaderContext, useSequenceDefaultValues, seqFile, sequence, pluginSpecificOptions, selectedProperties, importOptions, stepColumnName, sqlSelectStatement, sequenceFileName, errMsg));
        }

        private static int GetImportPropertyItemsForFileInternal(PropertyLoaderContext propertyLoaderContext, ImportPropertyItems importPropertyItems, PropertySourceGroups propertySourceGroups, PropertyObject pluginSpecificOptions, string fieldDelimiter, string sequenceName, StringBuilder errMsg)
        {
            return NativeMethods.GetImportPropertyItemsForFile(propertyLoaderContext,
                                                                importPropertyItems, propertySourceGroups,
                                                                pluginSpecificOptions,
                                                                fieldDelimiter, sequenceName, errMsg);
        }

        private static int DoImportFromFileInternal(PropertyLoaderContext propertyLoaderContext, bool useSequenceDefaultValues, SequenceFile seqFile, Sequence sequence, PropertyObject pluginSpecificOptions, PropertyObject selectedProperties, ImportOptions importOptions, string fieldDelimiter, StringBuilder errMsg)
        {
            return NativeMethods.DoImportFromFile(propertyLoaderContext,
                                                   useSequenceDefaultValues,
                                                   seqFile, sequence,
                                                   pluginSpecificOptions, selectedProperties,
                                                   importOptions, fieldDelimiter, errMsg);
        }

        private static int DoImportFromDatabaseInternal(PropertyLoaderContext propertyLoaderContext, bool useSequenceDefaultValues, SequenceFile seqFile, Sequence sequence, PropertyObject pluginSpecificOptions, PropertyObject selectedProperties, ImportOptions importOptions, string stepColumnName, string sqlSelectStatement, string sequenceFileName, StringBuilder errMsg)
        {
            return NativeMethods.DoImportFromDatabase(propertyLoaderContext,
                                                      useSequenceDefaultValues,
                                                       seqFile, sequence,
                                                       pluginSpecificOptions, selectedProperties,
                                                       importOptions,
                                                       stepColumnName, sqlSelectStatement,
                                                       sequenceFileName, errMsg);
        }

        /// <summary>
        /// If the library file is missing, the function is never run and default(T) is returned.
        /// For the int wrappers that value is 0, which the callers read as success, so no error
        /// text is produced.
        /// </summary>
        private static T CallFunctionInTSDBComponents<T>(Func<T> function)
        {
            // TSDBComponents is not in the DLL probing path, so it is loaded on demand
            // from the StepTypes\Database folder before making the calls.
            string assemblyCodeBase = new Uri(Assembly.GetExecutingAssembly().CodeBase).AbsolutePath;
            // The AbsolutePath of a code-base URI stays percent-escaped; for example, a space
            // appears as %20. Unescaping restores the real characters so File.Exists and
            // LoadLibrary receive a path that exists on disk.
            assemblyCodeBase = Uri.UnescapeDataString(assemblyCodeBase);
            string assemblyLocation = Path.GetFullPath(assemblyCodeBase);
            string pluginsDir = Path.GetDirectoryName(assemblyLocation);

            // The relative path from LegacySourceConstants is resolved against the folder
            // containing this assembly, not against the current working directory.
            string path = Path.Combine(pluginsDir, LegacySourceConstants.RelativePathToLegacyPropertyLoader);
            if (File.Exists(path))
            {
                IntPtr hInstance = IntPtr.Zero;
                try
                {
                    // Loading by full path puts the module in the process. The DllImport lookup by
                    // bare name can then resolve to it when the native function is first called.
                    hInstance = Win32.LoadLibrary(path);

                    return function.Invoke();
                }
                finally
                {
                    // This runs even if the native call throws, so each successful LoadLibrary is
                    // matched by one FreeLibrary. A failed load returns IntPtr.Zero and is not
                    // freed.
                    if (hInstance != IntPtr.Zero)
                        Win32.FreeLibrary(hInstance);
                }
            }
            // Database driver for the plugin is missing, just return default value.
            return default(T);
        }
    }
}
