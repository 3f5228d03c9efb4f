/*
 * Pairs a status flag with a content string set by the constructor.
 */
using UnityEngine;

public class AchievementStatus{

	public bool _Status;
	public string _Content;

	public AchievementStatus(bool status,string content){
		_Status = status;
		_Content = content;
	}
}
