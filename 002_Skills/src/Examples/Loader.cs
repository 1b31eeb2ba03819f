using UnityEngine;

namespace Examples{
	public class Loader : MonoBehaviour
	{
		public GameObject gameManager; //GameManager prefab to instantiate.

		
		/// <summary>
		/// Only instantiates when no manager exists yet, so revisiting the first scene does not
		/// create a second one.
		/// </summary>
		void Awake()
		{
			//Check if a GameManager has already been assigned to static variable GameManager.instance or if it's still null
			if (GameManager.instance == null)
				//Instantiate gameManager prefab
				Instantiate(gameManager);
		}
	}
}
