/*
 * Describes one frame configuration entry by its name, guid, configuration type and structural
 * material, and can stand for "none" when no entry is chosen. The display name falls back to Name
 * whenever it is blank. Because DisplayName is marked XmlIgnore, only Name survives XML
 * round-trips. GetNone builds the placeholder entry from the NONE type's description, with guid
 * "-1". The smart walls subclass adds a thickness value, which is also left out of serialization
 * and is -1 when not supplied.
 */
using Autodesk.Revit.DB.Structure;

namespace Ac.Revit.Framing4D.UI.ViewModels
{
    using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
    using VelnoRex.Revit.FramingExtensions4D.Classes.Utils;
    using VelnoRex.Revit.FramingExtensions4D.FrameHost.HostObjAttributes;
    using VelnoRex.Revit.FramingExtensions4D.FrameHost.HostObjAttributes.LinkTypes;

    using Autodesk.Revit.DB;

    using System.Windows;
    using System.Windows.Interop;

    using ComponentType = VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config.ConfigurationType;

    public class FrameConfigurationBase
    {
        private string _name;
        private string _displayName;
        private string _guid;
        private ComponentType _ct;

        public VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config.ConfigurationType Ct
        {
            get => _ct;
            set => _ct = value;
        }

        /// <summary>
        /// Element and family name.
        /// </summary>
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        
        [System.Xml.Serialization.XmlIgnore]
        public string DisplayName
        {
            // Returns Name when the stored display name is null, empty or whitespace only, so
            // entries built without a display name, or read back from XML, show their Name.
            get => string.IsNullOrWhiteSpace(_displayName) ? Name : _displayName;
            set => _displayName = value;
        }

        public string Guid
        {
            get => _guid;
            set => _guid = value;
        }

        /// <summary>
        /// Starts as Wood. Only the parameterized constructor overrides it, so instances made by
        /// the parameterless constructor, for example during deserialization, keep Wood unless the
        /// field is written.
        /// </summary>
        public StructuralMaterialType StrMaterialType = StructuralMaterialType.Wood;

        public FrameConfigurationBase()
        {
        }

        public FrameConfigurationBase(
            string name,
            string guid,
            ComponentType configurationType,
            int structuralMaterialType,
            string displayName = null)
        {
            _name = name;
            _guid = guid;
            Ct = configurationType;
            try
            {
                // An int outside the enum's defined values is stored as is, because C# enum casts
                // do not check range.
                StrMaterialType = (StructuralMaterialType)structuralMaterialType;
            }
            catch { }

            _displayName = displayName;
        }

        /// <summary>
        /// None of the selected family types
        /// </summary>
        /// <returns></returns>
        public static FrameConfigurationBase GetNone()
        {
            // The placeholder gets the NONE type, guid "-1" and material value 0 cast through the
            // constructor, not the Wood default.
            return new FrameConfigurationBase(GetNoneString(), "-1", ComponentType.NONE, 0);
        }

        public static string GetNoneString()
        {
            return EnumHellper.GetDescription(ComponentType.NONE);
        }
    }

    public class FrameConfigurationBaseSmartWalls : FrameConfigurationBase
    {
        /// <summary>
        /// Automaticky debug trida z FrameWall v Api = N/A
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double ThicknessApi = -1;

        public FrameConfigurationBaseSmartWalls()
        {

        }
        /// <summary>
        /// No display name is passed to the base, so DisplayName for these entries always falls
        /// back to Name until it is set.
        /// </summary>
        public FrameConfigurationBaseSmartWalls(string name, string guid, ComponentType configurationType, int structuralMaterialType, double thicknessApi) : base(name, guid, configurationType, structuralMaterialType)
        {

            // Stays -1 when instances come from the parameterless constructor or from XML, since
            // the field is XmlIgnore.
            ThicknessApi = thicknessApi;
        }

    }
}
