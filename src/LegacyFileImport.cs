/*
 * Imports step property values from a delimited text file through the native TSDBComponents
 * library, and lists the properties that file can supply so the UI can show them. Comma delimiters
 * are used for the CSV and Excel file types and tabs for the rest. Both entry points first replace
 * the file macro in the start and end marker expressions, writing the result back into the
 * caller's options. When a sequence macro must also be filled in, each sequence gets its own
 * detached clone of the options with the sequence name substituted. Each native call reports
 * failure as a non-zero result and writes text into a shared StringBuilder, which becomes the
 * message of an InvalidOperationException. After a successful import, every loader group is
 * removed from the SequenceFileLoader.
 */
using System;
using System.IO;
using System.Text;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.PropertyLoader;
using NationalInstruments.TestStand.PropertyLoader.Utility;
using NationalInstruments.TestStand.Utility.Logging;
using NationalInstruments.TestStand.Utility;

namespace NationalInstruments.TestStand.PropertyLoader.DorraVia
{
    static class LegacyFileImport
    {
        /// <summary>
        /// Works through the loader groups in order and stops at the first non-zero native result.
        /// Sequences and groups imported before a failure are not rolled back here. If the native
        /// library is not found, the wrapper returns 0, so this method completes without an
        /// exception.
        /// </summary>
        internal static void Import(PropertyLoaderContext propertyLoaderContext,
                                    SequenceFileLoader sequenceFileLoader,
                                    PropertyObject pluginSpecificOptions,
                                    ImportOptions importOptions,
                                    LegacyFileType legacyFileType)
        {
            MiscHelper.ValidateImportConfiguration(propertyLoaderContext, sequenceFileLoader, importOptions);

            // The delimiter depends only on the file type, so it is computed once and shared by
            // every native call below.
            string strFieldDelimiter = GetFieldDelimiter(legacyFileType);

            // This must run before the marker expressions are read, so the per-sequence copies
            // below only need the sequence macro replaced.
            ReplaceFileMacroInPluginSpecificOptions(pluginSpecificOptions, propertyLoaderContext.TargetSequenceFile);

            string strStartMarkerExpr = pluginSpecificOptions.GetValString(LegacySourceConstants.StartMarkerExprLookup, 0);
            string strEndMarkerExpr = pluginSpecificOptions.GetValString(LegacySourceConstants.EndMarkerExprLookup, 0);

            int err = 0;
            // One buffer of ERR_MSG_SIZE characters is reused by every native call. It is read
            // only after a non-zero result, so text left from an earlier successful call is never
            // reported.
            StringBuilder sbErrMsg = new StringBuilder(NativeMethods.ERR_MSG_SIZE);

            int nLoaderCount = sequenceFileLoader.PropertyLoaderGroups.Count;

            for (int nIdx = 0; nIdx < nLoaderCount; nIdx++)
            {                
                PropertyLoaderGroup propertyLoaderGroup = sequenceFileLoader.PropertyLoaderGroups[nIdx];

                int nSeqLoaderCount = propertyLoaderGroup.SequenceLoaders.Count;
                // A group that holds sequence loaders imports once per sequence, using
                // sequence-specific markers. A group with no sequence loaders imports once against
                // a single sequence, chosen below, using the shared options.
                if (nSeqLoaderCount != 0)
                {
                    for (int nSeqIndex = 0; nSeqIndex < nSeqLoaderCount; nSeqIndex++)
                    {
                        SequenceLoader sequenceLoader = propertyLoaderGroup.SequenceLoaders[nSeqIndex];

                        //compute the startmarker and endmarker expression, by replacingg any <Sequence> with the appropriate string
                        string strSequenceName = sequenceLoader.Sequence.Name;

                        // The clone is detached from the original, so setting the markers on it
                        // leaves the sequence macro intact for the next loop pass. For example,
                        // with a start expression of "Begin <Sequence>", sequence MainSeq gets
                        // "Begin MainSeq", and the original still reads "Begin <Sequence>" for the
                        // next sequence.
                        PropertyObject tempPluginSpecificOptions = pluginSpecificOptions.Clone("", (int)(PropertyOptions.PropOption_CopyAllFlags | PropertyOptions.PropOption_DoNotShareProperties));
                        string tempStartMarkerExpr = strStartMarkerExpr.Replace(LegacySourceConstants.SequenceMacro, strSequenceName);
                        tempPluginSpecificOptions.SetValString(LegacySourceConstants.StartMarkerExprLookup, 0, tempStartMarkerExpr);
                        string tempEndMarkerExpr = strEndMarkerExpr.Replace(LegacySourceConstants.SequenceMacro, strSequenceName);
                        tempPluginSpecificOptions.SetValString(LegacySourceConstants.EndMarkerExprLookup, 0, tempEndMarkerExpr);

                        PropertyObject selectedProperties 
                            = MiscHelper.GetSelectedProperties(propertyLoaderContext, propertyLoaderGroup, sequenceLoader, -1, false);

                        bool useSequenceDefaultValues = MiscHelper.ShouldUseSequenceDefaultValues(propertyLoaderContext, sequenceLoader);                        

                        err = NativeMethodsWrap.DoImportFromFile(propertyLoaderContext, useSequenceDefaultValues,
                                                                 sequenceFileLoader.SequenceFile, sequenceLoader.Sequence,
                                                                 tempPluginSpecificOptions, selectedProperties,
                                                                 importOptions, strFieldDelimiter, sbErrMsg);
                        // This only leaves the inner sequence loop; the check after the if/else
                        // then stops the outer group loop with the same error.
                        if (err != 0)
                            break;
                    }
                }
                else
                {
                    // A null sequence loader asks for the group's selection as a whole, because
                    // there is no individual sequence in this branch.
                    PropertyObject selectedProperties
                        = MiscHelper.GetSelectedProperties(propertyLoaderContext, propertyLoaderGroup, null, -1, false);

                    // The paths are compared without regard to case, so "C:\Tests\A.seq" and
                    // "c:\tests\a.seq" count as the same file.
                    bool targetIsSeqContextFile = MiscUtil.StringEqualsIgnoreCase(
                        propertyLoaderContext.TargetSequenceFile.Path,
                        propertyLoaderContext.SequenceContext.SequenceFile.Path);

                    // This is true only when the target is a different file and no tool is in use.
                    // For example, importing through a tool into the file the context is running
                    // gives false.
                    bool useSequenceDefaultValues = !targetIsSeqContextFile && !propertyLoaderContext.IsUsingTool;      // (not when running; we are in Variables context then)

                    var sequence = propertyLoaderContext.SequenceContext.Sequence;
                    // When the target is the context's own file, its current sequence is used;
                    // otherwise the first sequence (index 0) of the loader's file is used.
                    if (!targetIsSeqContextFile)
                        sequence = sequenceFileLoader.SequenceFile.GetSequence(0);
                        
                    err = NativeMethodsWrap.DoImportFromFile(propertyLoaderContext, useSequenceDefaultValues,
                                                             sequenceFileLoader.SequenceFile, sequence,
                                                             pluginSpecificOptions, selectedProperties,
                                                             importOptions, strFieldDelimiter, sbErrMsg);
                }

                if (err != 0)
                    break;
            }

            // err is still 0 when the file had no loader groups or every call succeeded, so this
            // throws only on a native failure, using the message the native code wrote.
            if (err != 0)
            {
                throw new InvalidOperationException(sbErrMsg.ToString());
            }

            // The following code is to support data importing through call API.
            for (int nIdx = nLoaderCount - 1; nIdx >= 0; nIdx--)
            {
                // Removing from the highest index down keeps the remaining indices valid. With 3
                // groups this removes 2, then 1, then 0; going upward would shift the items left
                // and skip every other group.
                sequenceFileLoader.PropertyLoaderGroups.Remove(nIdx);
            }

            // Only a tool-driven import of a whole sequence file bumps the change count here.
            // Other operations leave the modified state unchanged.
            bool shouldMarkAsModifiedManually = propertyLoaderContext.IsUsingTool && propertyLoaderContext.Operation == Operation.ImportSequenceFile;
            if (shouldMarkAsModifiedManually)
            {
                propertyLoaderContext.TargetSequenceFile.IncChangeCount();
            }
        }

        /// <summary>
        /// Fills the UI lists with the properties the file can provide. The default group is
        /// inserted before any native call, so it is present even when an exception is thrown
        /// later.
        /// </summary>
        internal static void GetImportPropertyItems(PropertyLoaderContext propertyLoaderContext,
                                                   ImportPropertyItems importPropertyItems,
                                                   PropertySourceGroups propertySourceGroups,
                                                   PropertyObject pluginSpecificOptions,
                                                   LegacyFileType legacyFileType)
        {
            // Always add the default group at the beginning.
            PropertySourceGroup group = propertySourceGroups.Create();

            group.ID = @"";
            group.Name = @"";       
            group.Description = @"";

            propertySourceGroups.Insert(group);

            string strFieldDelimiter = GetFieldDelimiter(legacyFileType);

            ReplaceFileMacroInPluginSpecificOptions(pluginSpecificOptions, propertyLoaderContext.TargetSequenceFile);

            string strStartMarkerExpr = pluginSpecificOptions.GetValString(LegacySourceConstants.StartMarkerExprLookup, 0);
            string strEndMarkerExpr = pluginSpecificOptions.GetValString(LegacySourceConstants.EndMarkerExprLookup, 0);

            int err = 0;
            StringBuilder sbErrMsg = new StringBuilder(NativeMethods.ERR_MSG_SIZE);
            
            // If either marker uses the sequence macro, items are gathered once per sequence in
            // the target file and tagged with that sequence's name. Otherwise a single call with
            // an empty sequence name covers the whole file.
            if (strStartMarkerExpr.Contains(LegacySourceConstants.SequenceMacro) || strEndMarkerExpr.Contains(LegacySourceConstants.SequenceMacro))
            {
                // A target file with no sequences makes no native call, and err stays 0, so the
                // method returns with only the default group added.
                int nSeqCount = propertyLoaderContext.TargetSequenceFile.NumSequences;                

                for (int nIdx = 0; nIdx < nSeqCount; nIdx++)
                {
                    //compute the startmarker and endmarker expression, by replacingg any <Sequence> with the appropriate string
                    var sequence = propertyLoaderContext.TargetSequenceFile.GetSequence(nIdx);
                    string strSequenceName = sequence.Name;
                    
                    PropertyObject tempPluginSpecificOptions = pluginSpecificOptions.Clone("", (int)(PropertyOptions.PropOption_CopyAllFlags | PropertyOptions.PropOption_DoNotShareProperties));
                    string tempStartMarkerExpr = strStartMarkerExpr.Replace(LegacySourceConstants.SequenceMacro, strSequenceName);
                    tempPluginSpecificOptions.SetValString(LegacySourceConstants.StartMarkerExprLookup, 0, tempStartMarkerExpr);
                    string tempEndMarkerExpr = strEndMarkerExpr.Replace(LegacySourceConstants.SequenceMacro, strSequenceName);
                    tempPluginSpecificOptions.SetValString(LegacySourceConstants.EndMarkerExprLookup, 0, tempEndMarkerExpr);
                    
                    err = NativeMethodsWrap.GetImportPropertyItemsForFile(propertyLoaderContext, 
                                                                   importPropertyItems, propertySourceGroups, 
                                                                   tempPluginSpecificOptions, 
                                                                   strFieldDelimiter, strSequenceName, sbErrMsg);
                    if (err != 0)
                        break;
                }
            }
            else
            {
                err = NativeMethodsWrap.GetImportPropertyItemsForFile(propertyLoaderContext, 
                                                               importPropertyItems, propertySourceGroups,
                                                               pluginSpecificOptions, 
                                                               strFieldDelimiter, "", sbErrMsg);
            }

            if (err != 0)
            {
                throw new InvalidOperationException(sbErrMsg.ToString());
            }
        }

        /// <summary>
        /// Changes the caller's options object in place. After this call, the stored marker
        /// expressions no longer contain the file macro.
        /// </summary>
        private static void ReplaceFileMacroInPluginSpecificOptions(PropertyObject pluginSpecificOptions, SequenceFile targetSequenceFile)
        {
            // Replace the <File> macro in the starttag/endtg expression strings
            string strSeqFileExpr = GetValueFileMacro(targetSequenceFile);

            string strStartMarkerExpr = pluginSpecificOptions.GetValString(LegacySourceConstants.StartMarkerExprLookup, 0);
            strStartMarkerExpr = strStartMarkerExpr.Replace(LegacySourceConstants.FileMacro, strSeqFileExpr);
            pluginSpecificOptions.SetValString(LegacySourceConstants.StartMarkerExprLookup, 0, strStartMarkerExpr);

            string strEndMarkerExpr = pluginSpecificOptions.GetValString(LegacySourceConstants.EndMarkerExprLookup, 0);
            strEndMarkerExpr = strEndMarkerExpr.Replace(LegacySourceConstants.FileMacro, strSeqFileExpr);
            pluginSpecificOptions.SetValString(LegacySourceConstants.EndMarkerExprLookup, 0, strEndMarkerExpr);
        }

        /// <summary>
        /// Any LegacyFileType value other than CSV or Excel, not only TXT, falls through to the tab
        /// delimiter.
        /// </summary>
        private static string GetFieldDelimiter(LegacyFileType legacyFileType)
        {
            string fieldDelimiter;

            // The CSV and Excel legacy types use commas between fields and TXT uses tabs.
            if (legacyFileType == LegacyFileType.CSV || legacyFileType == LegacyFileType.Excel)
                fieldDelimiter = ",";
            else
                fieldDelimiter = "\t";

            return fieldDelimiter;
        }

        /// <summary>
        /// Returns the file name without its folder or extension; for example, "C:\Tests\Power.seq"
        /// gives "Power". If the path is empty, or it yields an empty name, the file's display name
        /// is used instead.
        /// </summary>
        private static string GetValueFileMacro(SequenceFile sequenceFile)
        {
            string filenameWithoutPath = "";

            string fullPath = sequenceFile.Path;
            if (!string.IsNullOrEmpty(fullPath))
            {
                filenameWithoutPath = Path.GetFileNameWithoutExtension(fullPath);
            }

            if (string.IsNullOrEmpty(filenameWithoutPath))
                filenameWithoutPath = sequenceFile.AsPropertyObjectFile().DisplayName;

            return filenameWithoutPath;
        }
    }
}
