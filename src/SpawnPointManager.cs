/*
 * Hands free child spawn points to soldiers, preferring a point whose pointName equals the
 * soldier's name and then trying later names in pointNames, wrapping around. With no free point,
 * the soldier is queued and retried ten seconds later, oldest first. Start must run before
 * AllocatePositionTo, which reads allPoints and freePoints.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnPointManager : MonoBehaviour {

	private SpawnPoint[] allPoints;
	private List<SpawnPoint> freePoints;

	private List<Soldier> pendingSoldiers = null;

	private string[] pointNames = new string[] {
		"Archer",
		"Rifleman",
		"Swordman",
		"Spearman"
	};

	static SpawnPointManager _instance = null;

	public static SpawnPointManager defaultManager {
		get {
			return _instance;
		}
	}

	void Awake () {
		_instance = this;
	}

	void Start () {
		this.allPoints = GetComponentsInChildren<SpawnPoint> ();
		this.freePoints = new List<SpawnPoint> ();
	}

	public void AllocatePositionTo (Soldier soldier) {
		this.freePoints.Clear ();

		foreach (SpawnPoint point in this.allPoints) {
			if (point.IsFree ()) {
				this.freePoints.Add (point);
			}
		}

		if (this.freePoints.Count > 0) {
			// Names not in pointNames start the search at index 0.
			int nextIndex = this.IndexOf (soldier.name);
			SpawnPoint next = null;
			int limit = 0;

			// Tries each name once: starting at 2 it tries 2, 3, 0, 1, leaving next null if none
			// matches.
			do {
				next = this.GetPointForNameIndex (nextIndex);

				limit++;

				if (next == null) {
					nextIndex++;

					if (nextIndex == pointNames.Length) {
						nextIndex = 0;
					}
				} else {
					break;
				}
			} while (limit < pointNames.Length);

			if (next != null) {
				next.AllocateTo (soldier);
			}

		} else {
			if (this.pendingSoldiers == null) {
				this.pendingSoldiers = new List<Soldier> ();
			}

			this.pendingSoldiers.Add (soldier);
			// A retry that still finds no free point queues the soldier again.
			Invoke ("AllocatePendingSoldier", 10f);
		}
	}

	private void AllocatePendingSoldier () {
		if (this.pendingSoldiers.Count > 0) {
			Soldier first = this.pendingSoldiers [0];
			this.pendingSoldiers.Remove (first);
			this.AllocatePositionTo (first);
		}
	}

	private SpawnPoint GetPointForNameIndex (int nameIndex) {
		List<SpawnPoint> acceptableFreePoints = new List<SpawnPoint>();

		foreach (SpawnPoint point in this.freePoints) {
			if (point.IsFree () && point.pointName == this.pointNames[nameIndex]) {
				acceptableFreePoints.Add (point);
			}
		}

		if (acceptableFreePoints.Count > 0) {
			// The upper bound is exclusive, so every match can be picked.
			return acceptableFreePoints [Random.Range (0, acceptableFreePoints.Count)];
		}
		
		return null;
	}

	private int IndexOf (string name) {
		for (int i = 0; i < this.pointNames.Length; i++) {
			if (name == this.pointNames [i]) {
				return i;
			}
		}
		return 0;
	}
}
