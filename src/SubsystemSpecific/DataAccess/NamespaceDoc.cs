namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess {
	///<summary>
	///This class exists only to provide a home for the namespace definition and all included namespace
	///documentation.
	///</summary>
	internal class NamespaceDoc {}
}
