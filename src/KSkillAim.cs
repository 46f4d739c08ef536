/*
 * Keeps a marker under a followed transform at ground height. Each frame it casts a ray down, then
 * up, within 20 units against each Ground-tagged collider and places the marker at the hit height
 * plus groundOffset.
 */
using UnityEngine;


public class KSkillAim : MonoBehaviour {

	public GameObject[] groundObjects { set; get; }
	public Transform parentTransform { set; get; }

	public Vector3 groundOffset { set; get; }

	// Use this for initialization
	void Start () {
		if( groundObjects == null) {
			groundObjects = GameObject.FindGameObjectsWithTag( "Ground");
		}
	}
	
	/// <summary>
	/// Until Ground objects exist, searches again each frame and parks the marker at the FX root.
	/// </summary>
	void Update () {		
		if( groundObjects == null || groundObjects.Length == 0) {
			groundObjects = GameObject.FindGameObjectsWithTag( "Ground");
			transform.position = KFXResourceLoader.FxRoot.transform.position;;
			return;
		}
		Vector3 followPos = parentTransform.position;

		for( int i=0 ; i<groundObjects.Length ; i++) {			
			GameObject goGround = groundObjects[i];
			if( goGround == null) { continue;}
			if( groundObjects[i].collider == null) { continue; }
			

			RaycastHit raycastHit;
			if( groundObjects[i].collider.Raycast(new Ray(followPos, Vector3.down), out raycastHit, 20.0f) ) {
				transform.position = new Vector3(followPos.x, raycastHit.point.y, followPos.z) + groundOffset;
				return;
			}
			if( groundObjects[i].collider.Raycast(new Ray(followPos, Vector3.up), out raycastHit, 20.0f) ) {
				transform.position = new Vector3(followPos.x, raycastHit.point.y, followPos.z) + groundOffset;
				return;
			}
		}

		// No ground hit: follow the parent exactly, without groundOffset.
		transform.position = parentTransform.position;
	}
}
