/*
 * On click, destroys each direct child named after prefab plus "(Clone)", the name Instantiate
 * gives to copies.
 */
using UnityEngine;

public class DestroyChildrenOnClick : MonoBehaviour {

    public GameObject prefab;

    void OnMouseDown() {
        foreach (Transform child in transform) {
            if (child.gameObject.name == prefab.name + "(Clone)") {
                Destroy(child.gameObject);
            }
        }
    }
}
