/*
 * Imports property values from a database into a sequence file. Import first validates the general
 * configuration and the database options, then reads the options and evaluates the SQL and
 * step-column expressions in the sequence context. It passes them to the native import once per
 * sequence loader, or once per loader group that has no sequence loaders. The first nonzero native
 * error code stops all further calls and is raised as an InvalidOperationException. Only after
 * every call succeeds are the loader groups removed from the loader.
 */
using System;
using System.IO;
using System.Text;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.PropertyLoader.IO;
using NationalInstruments.TestStand.PropertyLoader.Utility;

namespace NationalInstruments.TestStand.PropertyLoader.DorraVia
{
    internal static class LegacyDatabaseReader
    {
        /// <summary>
        /// Any exception from validation leaves the loader groups untouched, because both checks
        /// run before the first native call.
        /// </summary>
        internal static void Import(PropertyLoaderContext propertyLoaderContext, SequenceFileLoader sequenceFileLoader, PropertyObject pluginSpecificOptions, ImportOptions importOptions)
        {
            // Validate the configuration of the property loader configuration.
            MiscHelper.ValidateImportConfiguration(propertyLoaderContext, sequenceFileLoader, importOptions);
            // This evaluates the same expressions that are evaluated again below, so a missing SQL
            // statement or step column is rejected before any option is used.
            ValidatePluginSpecificOptions(propertyLoaderContext, pluginSpecificOptions);

            // Stays zero when there are no loader groups, so an empty loader completes without a
            // native call and without throwing.
            int errorCode = 0;
            // One buffer is shared by every native call, so it holds the message of the call that
            // failed. ERR_MSG_SIZE is only the starting capacity, and the builder grows past it.
            StringBuilder errorBuffer = new StringBuilder(NativeMethods.ERR_MSG_SIZE);

            // The cast truncates toward zero, for example 255.9 becomes 255, and validation has
            // already rejected any result at or below zero.
            int maxColumnSize = (Int32)pluginSpecificOptions.GetValNumber(LegacySourceConstants.MaxColumnSizeLookup, 0);
            string selectSqlStatement = pluginSpecificOptions.GetValString(LegacySourceConstants.SelectSQLStatementLookup, 0);

            if (!string.IsNullOrEmpty(selectSqlStatement))
            {
                // Evaluate SelectSQLStatement expression
                selectSqlStatement = propertyLoaderContext.SequenceContext.AsPropertyObject().EvaluateEx(selectSqlStatement, 2).GetValString("", 128);
            }

            string stepNameColumn = pluginSpecificOptions.GetValString(LegacySourceConstants.StepColumnNameLookup, 0);

            if (!string.IsNullOrEmpty(stepNameColumn))
            {
                // Evaluate StepNameColumn expression.
                stepNameColumn = propertyLoaderContext.SequenceContext.AsPropertyObject().EvaluateEx(stepNameColumn, 2).GetValString("", 128);
            }

            bool appendTypeName = pluginSpecificOptions.GetValBoolean(LegacySourceConstants.AppendTypeNameLookup, 0);

            string dataSourceInDatabase = string.Empty;

            // The database data source name is the file name without its extension, so "Main.seq"
            // gives "Main".
            string sequenceFilePath = sequenceFileLoader.SequenceFile.Path;
            if (!string.IsNullOrEmpty(sequenceFilePath))
            {
                dataSourceInDatabase = Path.GetFileNameWithoutExtension(sequenceFilePath);
            }
            else
            {
                // We deal with sequence file string in memory here.
                dataSourceInDatabase = sequenceFileLoader.SequenceFile.AsPropertyObjectFile().DisplayName;
            }

            // The count is taken once, and the groups are not removed until every import call has
            // returned zero.
            int loaderGroupCount = sequenceFileLoader.PropertyLoaderGroups.Count;

            for (int i = 0; i < loaderGroupCount; i++)
            {
                PropertyLoaderGroup propertyLoaderGroup = sequenceFileLoader.PropertyLoaderGroups[i];
                int loaderCount = propertyLoaderGroup.SequenceLoaders.Count;
                // A group with sequence loaders gets one native call per loader, each with that
                // loader's own selected properties and default-value choice.
                if (loaderCount != 0)
                {
                    for (int j = 0; j < loaderCount; j++)
                    {
                        SequenceLoader sequenceLoader = propertyLoaderGroup.SequenceLoaders[j];
                        PropertyObject selectedProperties = MiscHelper.GetSelectedProperties(propertyLoaderContext, propertyLoaderGroup, sequenceLoader, maxColumnSize, appendTypeName);
                        bool bUseSequenceDefaultValue = MiscHelper.ShouldUseSequenceDefaultValues(propertyLoaderContext, sequenceLoader);

                        errorCode = NativeMethodsWrap.DoImportFromDatabase(propertyLoaderContext, bUseSequenceDefaultValue, sequenceFileLoader.SequenceFile, sequenceLoader.Sequence, pluginSpecificOptions, selectedProperties, importOptions, 
                                                                           stepNameColumn, selectSqlStatement, dataSourceInDatabase, errorBuffer);
                        if (errorCode != 0)
                        {
                            // This leaves only the inner loop; the check after the if-else stops
                            // the outer loop.
                            break;
                        }
                    }
                }
                else
                {
                    //Initial PropertyObejct from PropertySourceGroup.
                    PropertyObject selectedProperties = MiscHelper.GetSelectedProperties(propertyLoaderContext, propertyLoaderGroup, null, maxColumnSize, appendTypeName);
                    // Default values are off when the target file is the file of the running
                    // context. Otherwise they are on unless the tool is in use. For example, a
                    // different target with IsUsingTool false gives true.
                    bool bUseSequenceDefaultValue = propertyLoaderContext.TargetSequenceFile.Path.EqualsIgnoreCase(propertyLoaderContext.SequenceContext.SequenceFile.Path) ? false : !propertyLoaderContext.IsUsingTool;
                    //Parse Sequence only in other sequence file.
                    Sequence sequence = propertyLoaderContext.SequenceContext.Sequence;
                    // When the target is a different file, the running sequence does not belong to
                    // it, so the first sequence of the loaded file (index 0) is used instead.
                    if (!propertyLoaderContext.TargetSequenceFile.Path.EqualsIgnoreCase(propertyLoaderContext.SequenceContext.SequenceFile.Path))
                    {
                        sequence = sequenceFileLoader.SequenceFile.GetSequence(0);
                    }

                    errorCode = NativeMethodsWrap.DoImportFromDatabase(propertyLoaderContext, bUseSequenceDefaultValue, sequenceFileLoader.SequenceFile, sequence, pluginSpecificOptions, selectedProperties, importOptions, 
                                                                       stepNameColumn, selectSqlStatement, dataSourceInDatabase, errorBuffer);
                }

                if (errorCode != 0)
                {
                    break;
                }
            }

            if (errorCode != 0)
            {
                // The shared buffer holds the text written by the failing call, because no later
                // call is made after a nonzero code.
                throw new InvalidOperationException(errorBuffer.ToString());
            }

            // Removing from the last index down keeps the lower indices unchanged during the loop.
            // Going upward would shift the remaining groups and skip some of them.
            for (int i = loaderGroupCount - 1; i >= 0; i--)
            {
                sequenceFileLoader.PropertyLoaderGroups.Remove(i);
            }

            // The change count is raised only for a sequence-file import run from the tool.
            bool shouldMarkAsModifiedManually = propertyLoaderContext.IsUsingTool && propertyLoaderContext.Operation == Operation.ImportSequenceFile;
            if(shouldMarkAsModifiedManually)
            {
                propertyLoaderContext.TargetSequenceFile.IncChangeCount();
            }
        }

        /// <summary>
        /// Validate the plugin specific options.
        /// </summary>
        /// <param name="propertyLoaderContext">NI.PropertyLoader property loader context</param>
        /// <param name="pluginSpecificOptions">Plugin Specific options.</param>
        static void ValidatePluginSpecificOptions(PropertyLoaderContext propertyLoaderContext, PropertyObject pluginSpecificOptions)
        {
            // The checks run in a fixed order: column size, then SQL statement, then step column.
            // The first failure throws InvalidDataException with a message looked up from the
            // engine.
            int maxColumnSize = (Int32)pluginSpecificOptions.GetValNumber(LegacySourceConstants.MaxColumnSizeLookup, 0);
            // Because the cast truncates, a fractional value below 1, such as 0.5, also becomes 0
            // and is rejected.
            if (maxColumnSize <= 0)
            {
                string errorMessage = ErrorStringHelper.GetErrorDescription(propertyLoaderContext.Engine, "MAX_COL_SIZE_INVALID");
                throw new InvalidDataException(errorMessage);
            }

            string sqlSelectStatement = pluginSpecificOptions.GetValString(LegacySourceConstants.SelectSQLStatementLookup, 0);

            if (!string.IsNullOrEmpty(sqlSelectStatement))
            {
                // Evaluate SelectSQLStatement expression
                sqlSelectStatement = propertyLoaderContext.SequenceContext.AsPropertyObject().EvaluateEx(sqlSelectStatement, 2).GetValString("", 128);
            }

            // This check runs after evaluation, so an expression that evaluates to an empty string
            // fails as well as an empty option.
            if (string.IsNullOrEmpty(sqlSelectStatement))
            {
                string errorMessage = ErrorStringHelper.GetErrorDescription(propertyLoaderContext.Engine, "SQL_SELECT_STATEMENT_EMPTY");
                throw new InvalidDataException(errorMessage);
            }

            string stepNameColumn = pluginSpecificOptions.GetValString(LegacySourceConstants.StepColumnNameLookup, 0);

            if (!string.IsNullOrEmpty(stepNameColumn))
            {
                // Evaluate StepNameColumn expression.
                stepNameColumn = propertyLoaderContext.SequenceContext.AsPropertyObject().EvaluateEx(stepNameColumn, 2).GetValString("", 128);
            }

            if (string.IsNullOrEmpty(stepNameColumn))
            {
                string errorMessage = ErrorStringHelper.GetErrorDescription(propertyLoaderContext.Engine, "STEP_NAME_COL_EMPTY");
                throw new InvalidDataException(errorMessage);
            }
        }
    }
}
