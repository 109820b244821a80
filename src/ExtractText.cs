/*
 * Splits a text asset into pieces at each marker character and keeps the pieces with their count.
 */
using UnityEngine;
using System.Linq;

public class ExtractText : MonoBehaviour {

	public TextAsset textAsset;
	public string [] extractedText=new string [100];
	private char marker;
	public int result;
	private int level=0;

	void Start () {

	}
	void Update () {

	}

	public string [] ExtractTextFromFile(TextAsset text){
		marker = (char)1;
		extractedText=text.text.Split(marker);
		// Split yields no null entries, so result equals the number of pieces.
		result = extractedText.Count(s => s != null);
		return extractedText;
	}
}
