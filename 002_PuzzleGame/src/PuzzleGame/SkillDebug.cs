/*
 * Component exposing three integer power values as public fields.
 */
using UnityEngine;

namespace PuzzleGame{
public class SkillDebug : MonoBehaviour {
	public int Bompower_;
	public int Paintpower_;
	public int WorldGimmickPower_;
	}
}
