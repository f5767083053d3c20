/*
 * Passes 2D collisions with objects tagged Player to the parent Diamond's collision animation and
 * ignores all other collisions.
 */
using UnityEngine;
    public class DiamondCollider : MonoBehaviour {
        public Diamond ReferenceScriptOfParent;
        private void OnCollisionEnter2D(Collision2D collision) {
            if (collision.gameObject.tag.Equals("Player"))
            {
                Debug.Log("Collision with Box Detected");
                ReferenceScriptOfParent.PlayCollisionAnimation();
            }
        }
    }
