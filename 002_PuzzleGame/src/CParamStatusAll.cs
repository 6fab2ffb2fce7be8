/*
 * Extends CParamUser with seven blocks (furniture, placement, room, pickel, material, score bonus
 * and world); each is created with the object, so none starts null.
 */
using UnityEngine;

public class CParamStatusAll : CParamUser {

    public CAPIData_Furniture		furniture		= new CAPIData_Furniture();
	public CAPIData_FurniturePos	furniturePos	= new CAPIData_FurniturePos();
	public CAPIData_Room			room			= new CAPIData_Room();
	public CAPIData_Pickel			pickel			= new CAPIData_Pickel();
	public CAPIData_Material		material		= new CAPIData_Material();
	public CAPIData_ScoreBonus		scoreBonus		= new CAPIData_ScoreBonus();
	public CAPIData_World			world			= new CAPIData_World();

};
