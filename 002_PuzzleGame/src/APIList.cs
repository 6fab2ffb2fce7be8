/// <summary>
/// Built from a Network_Base argument that the constructor neither stores nor uses.
/// </summary>
internal class APIList {

	public APIList( Network_Base networkBase ){
	}
}
