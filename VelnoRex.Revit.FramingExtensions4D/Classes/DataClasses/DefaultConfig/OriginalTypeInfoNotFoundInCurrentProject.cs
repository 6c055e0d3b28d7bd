/*
 * Records a type's name, family name, UID, width and depth, copied from a CommonTypeInfoBase or a
 * SerializedType or passed in directly. The two IsEqaulTo overloads then match it against either
 * source by name, family name and UID, so two entries whose width or depth differ still count as
 * equal.
 */
namespace VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    public class OriginalTypeInfoNotFoundInCurrentProject
    {
        public string TypeName
        {
            get; set;
        }
        /// <summary>
        /// Get-only, so the family name can be set only by the constructors and stays fixed
        /// afterwards.
        /// </summary>
        public string TypeFamilyName
        {
            get;
        }
        public string TypeUID
        {
            get; set;
        }
        public double Width
        {
            get; set;
        }
        public double Depth
        {
            get; set;
        }
        public OriginalTypeInfoNotFoundInCurrentProject(CommonTypeInfoBase commonTypeInfo)
        {
            TypeName = commonTypeInfo.TypeName;
            TypeFamilyName = commonTypeInfo.TypeFamilyName;
            TypeUID = commonTypeInfo.TypeUID;
            Width = commonTypeInfo.Width;
            Depth = commonTypeInfo.Depth;
        }
        public OriginalTypeInfoNotFoundInCurrentProject(VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes.SerializedType commonTypeInfo)
        {
            TypeName = commonTypeInfo.TypeName;
            TypeFamilyName = commonTypeInfo.TypeFamilyName;
            TypeUID = commonTypeInfo.TypeUID;
            Width = commonTypeInfo.Width;
            Depth = commonTypeInfo.Depth;
        }
        public OriginalTypeInfoNotFoundInCurrentProject(string typeFamilyName, string typeName, string typeUid, double width, double depth)
        {
            TypeFamilyName = typeFamilyName;
            TypeName = typeName;
            TypeUID = typeUid;
            Width = width;
            Depth = depth;
        }

        /// <summary>
        /// Returns false for null; otherwise all three identifiers must match with ordinal,
        /// case-sensitive string equality.
        /// </summary>
        public bool IsEqaulTo(CommonTypeInfoBase commonTypeInfo)
            => commonTypeInfo != null ? commonTypeInfo.TypeName == TypeName && commonTypeInfo.TypeFamilyName == TypeFamilyName && commonTypeInfo.TypeUID == TypeUID : false;
        public bool IsEqaulTo(VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes.SerializedType commonTypeInfo)
            => (object)commonTypeInfo != null ? commonTypeInfo.TypeName == TypeName && commonTypeInfo.TypeFamilyName == TypeFamilyName && commonTypeInfo.TypeUID == TypeUID : false;
    }
}
