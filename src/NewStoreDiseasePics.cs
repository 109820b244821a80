/*
 * Holds three animator controllers for background, diagnosis and treatment pictures, all unset by
 * default.
 */
using UnityEngine;

public class NewStoreDiseasePics : MonoBehaviour {

	public RuntimeAnimatorController backgroundPics = null;
	public RuntimeAnimatorController diagnosisPics = null;
	public RuntimeAnimatorController treatmentPics = null;
	
}
