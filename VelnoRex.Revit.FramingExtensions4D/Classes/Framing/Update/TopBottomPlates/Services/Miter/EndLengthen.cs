/*
 * Describes one end of a top or bottom plate as a Revit plane, together with a flag that records
 * how that end's lengthening was determined. Optional serialized settings can be attached to it.
 * Instances are built from a plane, or from a normal and an origin. CreateOrSetToPoint always
 * returns a new instance whose plane is shifted along the normal.
 */
using VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.Opening;
using Autodesk.Revit.DB;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Services.Miter
{
    public class EndLengthen
    {
        /// <summary>
        /// Wenn Lengthen bereits auf ein Exakten wert gesetzt wurden gilt dieser
        /// </summary>
        public EndLengthenType LengthenType;

        public readonly Plane Plane;

        public EndLengthen(Plane plane, EndLengthenType lengthenType = EndLengthenType.AutoCalculatedFromProfile)
        {
            this.Plane = plane;
            this.LengthenType = lengthenType;
        }

        public EndLengthen(XYZ normal, XYZ origin, EndLengthenType lengthenType = EndLengthenType.AutoCalculatedFromProfile)
        {
            this.Plane = Plane.CreateByNormalAndOrigin(normal, origin);
            this.LengthenType = lengthenType;
        }

        public static EndLengthen CreateOrSetToPoint(EndLengthen endLengthen, XYZ origin, XYZ normal, double distance)
        {
            // The plane origin is moved by distance along the normal. For example, origin (0,0,0),
            // normal (1,0,0) and distance 2 give origin (2,0,0).
            return new EndLengthen(normal, origin + normal * distance, EndLengthenType.ExternallyLengthenedByOtherElements);
        }

        public AdditionalSerializableSettingsBase Settings { get; set; }

        public void SetSetting<T>(string key, T value)
        {
            // Settings stays null until the first value is written.
            if (Settings == null)
                Settings = new AdditionalSerializableSettingsBase();
            Settings.SetSerializedSetting(key, value);
        }
    }
}
