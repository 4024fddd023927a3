/*
 * Supports a legacy property loader. It loads 16x16 icons from the TestStand icon folders and
 * wraps a host window handle. It also rejects import configurations that use unsupported features
 * and decides whether sequence default values apply. Its main job is building a
 * "DatabasePropertyMapping" array with one element per loaded property. GetSelectedProperties
 * visits station globals, then file globals, then the sequence's locals and steps. For each,
 * AddLoaderObjectsInSelectedProperties appends elements and recurses into child loader objects,
 * joining lookup strings into a property path. When a column-name length limit is given, it also
 * derives a column name, optionally suffixed with a type name from GetTypeName, and cut to fit the
 * limit.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.PropertyLoader;
using NationalInstruments.TestStand.PropertyLoader.Utility;
using NationalInstruments.TestStand.Utility;

namespace NationalInstruments.TestStand.PropertyLoader.DorraVia
{
    internal static class MiscHelper
    {

        #region Internal Methods

        /// <summary>
        /// Returns null when the engine is null, when no file is found, or when both reads fail
        /// with an IOException.
        /// </summary>
        internal static Icon GetIconFromFile(string fileName, Engine engine)
        {
            Icon icon = null;
            if(engine != null)
            {
                try
                {
                    // The file name is appended directly to the per-user application data Icons
                    // folder, which is checked first.
                    var filepath = $@"{engine.GetTestStandPath(TestStandPaths.TS_ApplicationData)}\Icons\"
                                   + fileName;

                    if(File.Exists(filepath))
                    {
                        icon = new Icon(filepath, 16, 16);
                    }
                }
                catch(IOException)
                {
                    // This can only happen if the file contains an icon that is 32 pixels or larget and 16 pixels wide and high
                }

                try
                {
                    var filepath = $@"{engine.GetTestStandPath(TestStandPaths.TS_CommonApplicationData)}\Icons\"
                                   + fileName;
                    // The icon == null check means the common application data folder is read only
                    // when the per-user folder gave no icon, so the per-user icon takes
                    // precedence.
                    if(icon == null && File.Exists(filepath))
                    {
                        icon = new Icon(filepath, 16, 16);
                    }
                }
                catch(IOException)
                {
                    // This can only happen if the file contains an icon that is 32 pixels or larget and 16 pixels wide and high
                }

            }
            return icon;
        }

        /// <summary>
        /// Returns null when no icon is found. ToBitmap makes a separate bitmap, so disposing the
        /// icon when the using block ends leaves the returned image usable.
        /// </summary>
        internal static System.Drawing.Image GetImageFromTSIconFile(string fileName, Engine engine)
        {
            using(var icon = GetIconFromFile(fileName, engine))
            {
                return icon?.ToBitmap();
            }
        }

        /// <summary>
        /// Wraps the host's main window handle so that it can own a dialog. The caller releases
        /// the handle afterwards; the window itself belongs to the host.
        /// </summary>
        internal static System.Windows.Forms.NativeWindow GetWindowFromHost(int hwnd)
        {
            var nativeWindow = new System.Windows.Forms.NativeWindow();
            // AssignHandle attaches to the existing window rather than creating one.
            nativeWindow.AssignHandle(new IntPtr(hwnd));
            return nativeWindow;
        }

        /// <summary>
        /// Throws InvalidDataException with a localized message at the first unsupported item and
        /// returns normally otherwise. Checks run in this order: step lookup, group count, file
        /// attributes, then per-sequence attributes and parameters. A loader with zero groups
        /// passes after the step lookup check.
        /// </summary>
        internal static void ValidateImportConfiguration(PropertyLoaderContext propertyLoaderContext, SequenceFileLoader sequenceFileLoader, ImportOptions importOptions)
        {
            // Validate the Import Options
            if(!MiscUtil.StringEqualsIgnoreCase(LegacySourceConstants.StepUniqueId, importOptions.StepUniqueIdLookup))
            {
                var errorString = ErrorStringHelper.GetErrorDescription(propertyLoaderContext.Engine, "STEP_UNIQUE_ID_NOT_NAME");
                throw new InvalidDataException(errorString);
            }

            // PropertyExporter use the first group. We don't support importing file and sequence group attributes
            var numGroups = sequenceFileLoader.PropertyLoaderGroups.Count;
            if(numGroups > 1)
            {
                var errorString = ErrorStringHelper.GetErrorDescription(propertyLoaderContext.Engine, "MULTI_GROUPS_NOT_SUPPORTED");
                throw new InvalidDataException(errorString);
            }

            // After the check above, this loop runs at most once.
            for(int idxGroup = 0; idxGroup < numGroups; idxGroup++)
            {
                var propertyLoaderGroup = sequenceFileLoader.PropertyLoaderGroups[idxGroup];

                if(propertyLoaderGroup.SequenceFileAttributeLoaders.Count > 0)
                {
                    var errorString = ErrorStringHelper.GetErrorDescription(propertyLoaderContext.Engine, "SEQ_FILE_ATTR_NOT_SUPPORTED");
                    throw new InvalidDataException(errorString);
                }

                var numSeq = propertyLoaderGroup.SequenceLoaders.Count;
                for(int idxSeq = 0; idxSeq < numSeq; idxSeq++)
                {
                    var sequenceLoader = propertyLoaderGroup.SequenceLoaders[idxSeq];
                    if(sequenceLoader.AttributeLoaders.Count > 0)
                    {
                        var sequenceName = sequenceLoader.Sequence.Name;
                        // The sequence name is passed to the message so the error identifies which
                        // sequence carries attribute loaders.
                        var errorString = ErrorStringHelper.GetErrorDescription(propertyLoaderContext.Engine, "SEQ_ATTR_NOT_SUPPORTED", sequenceName);
                        throw new InvalidDataException(errorString);
                    }

                    if(sequenceLoader.ParameterLoaders.Count > 0)
                    {
                        var sequenceName = sequenceLoader.Sequence.Name;
                        var errorString = ErrorStringHelper.GetErrorDescription(propertyLoaderContext.Engine, "SEQ_PARAM_NOT_SUPPORTED", sequenceName);
                        throw new InvalidDataException(errorString);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when a sequence loader is given and the context has a current
        /// sequence. The tool must also not be in use, and the target file or sequence name must
        /// differ from the one executing. Any failed precondition yields false.
        /// </summary>
        internal static bool ShouldUseSequenceDefaultValues(PropertyLoaderContext propertyLoaderContext, SequenceLoader sequenceLoader)
        {
            var useSeqDefaults = false;
            if(sequenceLoader != null
               && propertyLoaderContext.SequenceContext.Sequence != null
               && !propertyLoaderContext.IsUsingTool)
            {
                bool sameSeqNameAndPath = false;
                // Files are matched by path when the target has one; otherwise by display name.
                // Both comparisons ignore case, so "C:\A.seq" and "c:\a.SEQ" count as the same
                // file.
                if(!string.IsNullOrEmpty(propertyLoaderContext.TargetSequenceFile.Path))
                {
                    sameSeqNameAndPath = MiscUtil.StringEqualsIgnoreCase(propertyLoaderContext.TargetSequenceFile.Path,
                        propertyLoaderContext.SequenceContext.SequenceFile.Path);
                }
                else
                {
                    var targetPathDisplayName = propertyLoaderContext.TargetSequenceFile.AsPropertyObjectFile().DisplayName;
                    var currentSequencePath = propertyLoaderContext.SequenceContext.SequenceFile.AsPropertyObjectFile().DisplayName;
                    sameSeqNameAndPath = MiscUtil.StringEqualsIgnoreCase(currentSequencePath, targetPathDisplayName);
                }

                bool sameSeqName = MiscUtil.StringEqualsIgnoreCase(sequenceLoader.Sequence.Name,
                    propertyLoaderContext.SequenceContext.Sequence.Name);

                // Load the sequence loader values into sequence if target sequence does not match   
                // the process model(Sequence has been changed either through execution tab through step property load)
                useSeqDefaults = !(sameSeqNameAndPath && sameSeqName);
            }
            return useSeqDefaults;
        }

        internal static PropertyObject GetSelectedProperties(PropertyLoaderContext propertyLoaderContext,
                                                             PropertyLoaderGroup propertyLoaderGroup,
                                                             SequenceLoader sequenceLoader,
                                                             int maxColumnNameLen,
                                                             bool appendTypeNameForColName)
        {
            // Starts as an empty array of the named type; elements are appended in visiting order.
            // The result lists station globals first, then file globals, locals and steps.
            var selectedProperties = propertyLoaderContext.Engine.NewPropertyObject(PropertyValueTypes.PropValType_NamedType, true, "DatabasePropertyMapping", 0);
            AddLoaderObjectsInSelectedProperties(selectedProperties, propertyLoaderGroup.StationGlobalLoaders,
                 PropertyTypeConstants.StationGlobal, "", maxColumnNameLen, appendTypeNameForColName);
            AddLoaderObjectsInSelectedProperties(selectedProperties, propertyLoaderGroup.FileGlobalLoaders,
                PropertyTypeConstants.FileGlobal, "", maxColumnNameLen, appendTypeNameForColName);

            // With no sequence loader, only station and file globals appear in the mapping.
            if(sequenceLoader != null)
            {
                AddLoaderObjectsInSelectedProperties(selectedProperties, sequenceLoader.LocalLoaders,
                    PropertyTypeConstants.Local, "", maxColumnNameLen, appendTypeNameForColName);

                var numSteps = sequenceLoader.StepLoaders.Count;
                for(int idxStep = 0; idxStep < numSteps; idxStep++)
                {
                    var stepLoader = sequenceLoader.StepLoaders[idxStep];
                    AddLoaderObjectsInSelectedProperties(selectedProperties, stepLoader.LoaderObjects,
                        PropertyTypeConstants.Step, "", maxColumnNameLen, appendTypeNameForColName);
                }
            }
            return selectedProperties;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Skips any loader object whose PropertyObject is null, along with its children. Otherwise
        /// it appends one element, then recurses with the new path as the parent. A parent
        /// therefore always precedes its descendants in the array.
        /// </summary>
        private static void AddLoaderObjectsInSelectedProperties(PropertyObject selectedProperties,
                                                                 LoaderObjects loaderObjects,
                                                                 int propertyLocation,
                                                                 string parentLocation,
                                                                 int maxColumnNameLen,
                                                                 bool appendTypeNameForColName)
        {
            var numLoaderObjs = loaderObjects.Count;
            for(int idx = 0; idx < numLoaderObjs; idx++)
            {

                var loaderObject = loaderObjects[idx];
                var propObj = loaderObject.PropertyObject;

                if(propObj != null)
                {
                    var location = parentLocation;

                    // A dot is added only under a non-empty parent and when the lookup is not an
                    // index. Parent "Locals.Arr" with lookup "[0]" gives "Locals.Arr[0]"; parent
                    // "Locals.Rec" with lookup "Low" gives "Locals.Rec.Low". Top-level lookups are
                    // used as they stand.
                    if(!loaderObject.LookupString.StartsWith("[", true, null) && !string.IsNullOrEmpty(parentLocation))
                    {
                        location += ".";
                    }
                    location += loaderObject.LookupString;

                    // The array is grown by one and the new last element is fetched by offset, so
                    // it has to be filled before the next append.
                    var idxNextObject = selectedProperties.GetNumElements();
                    selectedProperties.SetNumElements(idxNextObject + 1, 0);

                    var newProperty = selectedProperties.GetPropertyObjectByOffset(idxNextObject, 0);
                    newProperty.SetValNumber(LegacySourceConstants.PropertyTypeLookup, 0, propertyLocation);
                    newProperty.SetValNumber(LegacySourceConstants.DataTypeLookup, 0, -1); // Always mark as variant

                    var valType = propObj.Type.ValueType;
                    // IsArray is set only for arrays; the element type does not matter.
                    newProperty.SetValBoolean(LegacySourceConstants.IsArrayLookup, 0, (valType == PropertyValueTypes.PropValType_Array));

                    newProperty.SetValString(LegacySourceConstants.PropertyNameLookup, 0, location);

                    // A limit of -1 means no ColumnName field is written for the element.
                    if(maxColumnNameLen != -1)
                    {
                        // Use underscore instead of dot
                        var columnName = location.Replace('.', '_');
                        // Example with a limit of 20: "Step_Limits_Low" (15) plus "_Number" (7) is
                        // 22, too long, so the suffix becomes "_N" and gives "Step_Limits_Low_N".
                        // With a limit of 16, 15 + 2 is still too long, so the name is cut to 14
                        // characters, giving "Step_Limits_Lo_N".
                        if(appendTypeNameForColName)
                        {
                            var typeName = $@"_{GetTypeName(propObj)}";

                            // Check whether we can append the type name without going over the maxColumnNameLen,
                            if(columnName.Length + typeName.Length > maxColumnNameLen)
                            {
                                // Shorten the additional string
                                typeName = typeName.Substring(0, Math.Min(2, typeName.Length));
                            }
                            // Double Check the type name without going over the maxColumnNameLen,
                            if(columnName.Length + typeName.Length > maxColumnNameLen)
                            {
                                // Shorten the original string
                                columnName = columnName.Substring(0, Math.Max(0, maxColumnNameLen - typeName.Length));
                            }

                            columnName += typeName;
                        }
                        // Check again the original string, in case we cannot append the type name.
                        if(columnName.Length > maxColumnNameLen)
                        {
                            // Covers names longer than the limit when no suffix is appended. It
                            // also covers a suffix longer than the limit itself: with a limit of
                            // 1, "" + "_N" is cut to "_".
                            columnName = columnName.Substring(0, maxColumnNameLen);
                        }

                        newProperty.SetValString(LegacySourceConstants.ColumnNameLookup, 0, columnName);

                    }
                    AddLoaderObjectsInSelectedProperties(selectedProperties, loaderObject.LoaderObjects,
                       propertyLocation, location, maxColumnNameLen, appendTypeNameForColName);
                }
            }
        }

        /// <summary>
        /// Builds the suffix from the value type. Arrays get "Array_" and then their element type.
        /// Numbers are named by representation, with Int64 and UInt64 distinguished. A container
        /// uses the type name of the object passed in, falling back to "Container". Any other value
        /// type adds nothing, leaving only the underscore prefix the caller adds.
        /// </summary>
        private static string GetTypeName(PropertyObject propertyObject)
        {
            string typeName = "";

            var propertyType = propertyObject.Type;
            var type = propertyType.ValueType;
            if(type == PropertyValueTypes.PropValType_Array)
            {
                typeName += LegacySourceConstants.ArrayTypeName + "_";
                propertyType = propertyType.ElementType;
                type = propertyType.ValueType;
            }

            if(type == PropertyValueTypes.PropValType_Number)
            {
                if(propertyType.Representation == PropertyRepresentations.PropRepr_Int64Representation)
                {
                    typeName += LegacySourceConstants.NumericInt64TypeName;
                }
                else if(propertyType.Representation == PropertyRepresentations.PropRepr_UInt64Representation)
                {
                    typeName += LegacySourceConstants.NumericUInt64TypeName;
                }
                else
                {
                    typeName += LegacySourceConstants.NumericTypeName;
                }
            }
            else if(type == PropertyValueTypes.PropValType_String)
            {
                typeName += LegacySourceConstants.StringTypeName;
            }
            else if(type == PropertyValueTypes.PropValType_Boolean)
            {
                typeName += LegacySourceConstants.BooleanTypeName;
            }
            else if(type == PropertyValueTypes.PropValType_Container)
            {
                var customTypeName = propertyObject.Type.TypeName;
                if(!string.IsNullOrEmpty(customTypeName))
                {
                    typeName += customTypeName;
                }
                else
                {
                    typeName += LegacySourceConstants.ContainerTypeName;
                }
            }
            else if(type == PropertyValueTypes.PropValType_Enumeration)
            {
                typeName += LegacySourceConstants.EnumerationTypeName;
            }
            return typeName;
        }

        #endregion
    }
}
