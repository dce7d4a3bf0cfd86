/*
 * Marks one spawn position that at most one soldier holds, and reports whether it is free.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour {

	private Soldier owner = null;

	public string pointName = string.Empty;

	void Start () {
		// Shows the marker mesh only in the editor, so builds hide it.
		this.GetComponent<MeshRenderer> ().enabled = Application.isEditor;
	}

	public void AllocateTo (Soldier soldier) {
		this.owner = soldier;
		// Links both ways, so the soldier also knows its point.
		this.owner.SetSpawnPoint (this);
	}

	public void SetFree () {
		this.owner = null;
	}

	public bool IsFree () {
		return owner== null;
	}
}
