using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// One row in the mail list; shows sender and subject, tints its vector outline by state and opens
/// the preview when clicked.
/// </summary>
public class ShowEmailOnscreen : MonoBehaviour {

	public GameObject from;
	public GameObject subject;
	public GameObject emailPreview;
	Email email;
	public Color normalColor = Color.white;//set in inspectors
	public Color highlighted = Color.yellow;//set in inspector
	
	public AudioClip select;
	
	public List<TextMesh> emailPreviews = new List<TextMesh>();

    private void Start()
    {
    }

    void Update ()
	{
		
	}//end Update()
	
	/// <summary>
	/// Priority wins over new; a body of one character or less is treated as an empty slot and
	/// blanked.
	/// </summary>
	public void AssignEmailInfoToObjects(Email e)
	{
		string nameHolder = GetSenderFullName(e.nameForRef);
		
		if(e.priority){ 
			// Lines are destroyed before the colour changes and rebuilt after, so the new colour
			// only appears once ReActivateVectors runs.
			gameObject.GetComponent<DestroyVectorLine>().destroyLines();
			gameObject.GetComponent<VectrosityTests>().color =  Color.red;
			gameObject.GetComponent<ReActivateVectorLines>().ReActivateVectors();
			from.GetComponent<TextMesh>().text = "!! " +nameHolder;
			subject.GetComponent<TextMesh>().text = gameObject.GetComponent<DecreaseFontSize>().DecreaseFont(e.subject);
		}else if(e.newEmail && (e.body.Length > 1)){
            gameObject.GetComponent<DestroyVectorLine>().destroyLines();
            gameObject.GetComponent<VectrosityTests>().color = Color.green;
			gameObject.GetComponent<ReActivateVectorLines>().ReActivateVectors();
			from.GetComponent<TextMesh>().text = nameHolder;
			subject.GetComponent<TextMesh>().text = gameObject.GetComponent<DecreaseFontSize>().DecreaseFont(e.subject);
			
		}else if(e.body.Length > 1){
            gameObject.GetComponent<DestroyVectorLine>().destroyLines();
            gameObject.GetComponent<VectrosityTests>().color = Color.white;
			gameObject.GetComponent<ReActivateVectorLines>().ReActivateVectors();
			from.GetComponent<TextMesh>().text = nameHolder;
			subject.GetComponent<TextMesh>().text = gameObject.GetComponent<DecreaseFontSize>().DecreaseFont(e.subject);
		}else{
            gameObject.GetComponent<DestroyVectorLine>().destroyLines();
            gameObject.GetComponent<VectrosityTests>().color = Color.white;
			gameObject.GetComponent<ReActivateVectorLines>().ReActivateVectors();
			from.GetComponent<TextMesh>().text = " ";
			subject.GetComponent<TextMesh>().text = " ";
		}
		// Stored even for blank slots, so clicking a blank row still previews it, where a
		// single-space body is ignored.
		email = e;//assign new email info
	}//end AssignEmailInfoToObjects()
	
	public void OnMouseDown()
	{
		GetComponent<AudioSource>().PlayOneShot(select);
		// Preview runs before the highlight and MarkAsRead, so the pane shows the email as it was
		// before being marked.
		emailPreview.GetComponent<PreviewEmail>().PreviewEmailOnScreen(email);
		
		// All rows are reset first, then only this row's text is highlighted, leaving exactly one
		// selected row.
		foreach(TextMesh g in emailPreviews)//cycle thru all current active emails on screen (current activated email)
		{
			g.color = normalColor;//set them all to default white
		}//end foreach
		
		//cycle thru all the children of this gameObject. and make it highlighted. marking a visual cue to what's selected
		foreach(TextMesh textMesh in gameObject.GetComponentsInChildren<TextMesh>())
		{
			textMesh.color = highlighted;	
		}//end foreach
		MarkAsRead(email);
	}//end OnMouseDown()
	
	private void MarkAsRead(Email email)
	{
		GameObject findPlayerStats = GameObject.Find("Player Stats");
		PlayerStats playerStatsScript = findPlayerStats.GetComponent<PlayerStats>();
		// Reading an email is recorded through PlayerStats.MarkAsRead.
		playerStatsScript.MarkAsRead(email);
	}//end markAsRead()
	
	//so that we only connect to the sender if we know who you are
	private string GetSenderFullName(string name)
	{
		if (name == CoreValues.ValueManager.GET_TEO){return CoreValues.ValueManager.GET_TEOFULLNAME;}
		if (name == CoreValues.ValueManager.GET_KING){return CoreValues.ValueManager.GET_KINGFULLNAME;}
		if (name == CoreValues.ValueManager.GET_JANE){return CoreValues.ValueManager.GET_JANEFULLNAME;}
		if (name == CoreValues.ValueManager.GET_ARMONDO){return CoreValues.ValueManager.GET_ARMONODOFULLNAME;}
		if (name == CoreValues.ValueManager.GET_DENNIS){return CoreValues.ValueManager.GET_DENNISFULLNAME;}
		if (name == CoreValues.ValueManager.GET_ADMIN){return CoreValues.ValueManager.GET_ADMINFULLNAME;}
		return CoreValues.ValueManager.GET_UNKNOWNFULLNAME;
	}//end GetSenderFullName()
}
