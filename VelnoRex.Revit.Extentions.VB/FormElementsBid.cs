/*
 * Groups three nested enums under a class whose parameterless constructor does nothing, giving
 * named integer values to exit codes, modification modes and work modes.
 */
using System.Windows.Forms;
using VelnoRex.Revit.Extentions.VB;



namespace VelnoRex.Revit.Extentions.VB; 

internal class FormElementsBid
{

	public FormElementsBid()
	{
	}
	/// <summary>
	/// Values run unbroken from 0 to 26; casting an int outside that range still succeeds but
	/// matches no name.
	/// </summary>
	internal enum ExitCodes
	{
		None = 0,
		AdjustView = 1,
		PickElement = 2,
		Configuration = 3,
		AnalyseAreas = 4,
		ChooseCategory = 5,
		Changed = 6,
		AnalyseQuantities = 7,
		ConfigureGrouping = 8,
		InsertComponents = 9,
		RoomNumbering = 10,
		SpaceNumbering = 11,
		SetAreaName = 12,
		SetAreaNumber = 13,
		BackToEnergy = 14,
		CalculateThermalLossParameters = 15,
		Loading = 16,
		ReplaceWindowWithWindow = 17,
		ReplaceCurtWallWithWindow = 18,
		ReplaceDoorWithDoor = 19,
		ModifyWindowAssembly = 20,
		ModifyDoorAssembly = 21,
		AddWindowToCurtainWall = 22,
		ResizeAssemblyByWindow = 23,
		ResizeWindowByAssembly = 24,
		DataInit = 25,
		ExplodeWall = 26
	}

	private enum ModificationModes
	{
		None = 0,
		ChangeValues = 1,
		ChangeMaterial = 2,
		ChangeFamilyType = 3,
		ChangeEnergyGroup = 4
	}
	/// <summary>
	/// Members have no explicit values, so they number 0 to 2 in declaration order and Normal is
	/// the default; reordering them changes any stored numbers.
	/// </summary>
	public enum WorkMode
	{
		Normal,
		FromAnalyseEnergy,
		ModifyEnergy
	}
}
