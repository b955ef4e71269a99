/*
 * Tells the parent object to pick a new target by sending it ChangeTarget. It does so every frame
 * while the assigned player is within radius, and whenever a Player-tagged collider enters this
 * object's trigger.
 */
using UnityEngine;

namespace NorreNex
{
	public class Waypoint : MonoBehaviour
	{
		[HideInInspector]
		public int waypointNumber = 0;
		public Transform player;
		public int radius;
		private GameObject controller;

		void Start()
		{

			controller = transform.parent.gameObject;
		}
		void Update()
		{
			if (player)
			{
				if (Vector3.Distance(transform.position, player.position) < radius)
				{
					controller.SendMessage("ChangeTarget", SendMessageOptions.RequireReceiver);
				}
			}
		}

		void OnTriggerEnter(Collider col)
		{
			if (col.gameObject.tag == "Player")
			{
				controller.SendMessage("ChangeTarget", SendMessageOptions.RequireReceiver);
			}
		}

		void OnDrawGizmosSelected()
		{

			// The parent is fetched again here because gizmos are drawn in the editor, where Start
			// has not run.
			controller = transform.parent.gameObject;
			controller.SendMessage("OnDrawGizmosSelected", radius, SendMessageOptions.DontRequireReceiver);

		}
	}
}
