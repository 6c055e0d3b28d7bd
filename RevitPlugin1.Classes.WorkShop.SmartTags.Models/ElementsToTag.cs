/*
 * Bundles a view, a list of element entries and a tagging configuration into one holder, with no
 * logic of its own.
 */
using System.Collections.Generic;
using VelnoRex.Revit.FramingExtensions4D.Classes.WorkShop.SmartTags;
using VelnoRex.Revit.FramingDimensioning.BusinessLogic.Factories.Helpers;
using Autodesk.Revit.DB;


namespace RevitPlugin1.Classes.WorkShop.SmartTags.Models;

internal
  class ElementsToTag
{
  #region Properties
  public View View { get; set; }
  /// <summary>
  /// No initializer, so this is null until a caller assigns a list.
  /// </summary>
  public List<ElementOrLinkedElement> ElementsComb { get; set; }
  public TaggingConfiguration TagConfig { get; set; }
  #endregion

}
