/*
 * While enabled, this hides every object in DeactivateObjects and shows every object in
 * ActivateObjects; disabling it reverses both lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class TittleToggler : MonoBehaviour {

  public List<GameObject> ActivateObjects;
  public List<GameObject> DeactivateObjects;

	void OnEnable () {
    if(DeactivateObjects.Count != 0) {
      for(int i=0; i < DeactivateObjects.Count; i ++ ) {
        DeactivateObjects[i].SetActive(false);
      }
    }

    if( ActivateObjects.Count != 0) {
      for(int i=0; i < ActivateObjects.Count; i ++ ) {
        ActivateObjects[i].SetActive(true);
      }
    }
	}

  /// <summary>
  /// Objects are set to fixed states, not restored to earlier ones. An object in both lists ends
  /// active after OnEnable, because ActivateObjects runs second, and inactive after OnDisable.
  /// </summary>
  void OnDisable() {
    if(DeactivateObjects.Count != 0) {
      for(int i=0; i < DeactivateObjects.Count; i ++ ) {
        DeactivateObjects[i].SetActive(true);
      }
    }

    if( ActivateObjects.Count != 0) {
      for(int i=0; i < ActivateObjects.Count; i ++ ) {
        ActivateObjects[i].SetActive(false);
      }
    }
  }
}
