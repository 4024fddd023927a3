/*
 * Declares the P/Invoke entry points into TSDBComponents.dll that import step properties from a
 * file or a database and list a file's importable properties. Each entry point returns an int
 * status and fills a caller-supplied StringBuilder with error text. The callers in this code treat
 * any non-zero status as failure.
 */
using System.Runtime.InteropServices;
using System.Text;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.PropertyLoader;
using NationalInstruments.TestStand.Utility.Logging;

namespace NationalInstruments.TestStand.PropertyLoader.DorraVia
{
    abstract class NativeMethods
    {
        /// <summary>
        /// The DllImport attributes use this bare file name. The library is found only if it is
        /// already loaded in the process or on the normal search path.
        /// </summary>
        internal const string TSDBCOMPONENTS_DLL = "TSDBComponents.dll";

        /// <summary>
        /// This is the capacity of the StringBuilder passed as errMsg. Marshaling gives the native
        /// code a buffer of this size, so longer messages cannot be returned in full.
        /// </summary>
        internal const int ERR_MSG_SIZE = 1024;

        // NOTE: Please include explicit arguments that have non default parameter values. It makes it easier to search for
        // calls of these functions in the future.

        [DllImport(TSDBCOMPONENTS_DLL, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall,
            ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int GetImportPropertyItemsForFile(
            PropertyLoaderContext propertyLoaderContext,
            ImportPropertyItems importPropertyItems,
            PropertySourceGroups propertySourceGroups,
            PropertyObject pluginSpecificOptions,
            string fieldDelimiter,
            string sequenceName,
            StringBuilder errMsg);


        /// <summary>
        /// Strings are marshaled as ANSI with best-fit mapping turned off and ThrowOnUnmappableChar
        /// set. A delimiter, marker or name containing a character the ANSI code page cannot
        /// represent causes an exception instead of being silently changed.
        /// </summary>
        [DllImport(TSDBCOMPONENTS_DLL, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall,
            ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int DoImportFromFile(
            PropertyLoaderContext propertyLoaderContext,
            bool useSequenceDefaultValues,
            SequenceFile seqFile,
            Sequence sequence,
            PropertyObject pluginSpecificOptions,
            PropertyObject selectedProperties,
            ImportOptions importOptions,
            string fieldDelimiter,
            StringBuilder errMsg);

        /// <summary>
        /// This takes the step column name, SQL select statement and sequence file name as separate
        /// ANSI strings, under the same marshaling rules as the file import.
        /// </summary>
        [DllImport(TSDBCOMPONENTS_DLL, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall,
            ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int DoImportFromDatabase(
            PropertyLoaderContext propertyLoaderContext,
            bool useSequenceDefaultValues,
            SequenceFile seqFile,
            Sequence sequence,
            PropertyObject pluginSpecificOptions,
            PropertyObject selectedProperties,
            ImportOptions importOptions,
            string stepColumnName, string sqlSelectStatement,
            string sequenceFileName,
            StringBuilder errMsg);
    }
}
