/*
 * Pooled marker whose text mesh shows a height number.
 */
using UnityEngine;
    public class HeightMark :PoolableObject
    {
        public GameObject textObj;
        TextMesh _text;
        public TextMesh Text {
            get {
                if ( _text == null)
                {
                    // The TextMesh is looked up on first access and then cached.
                    _text = textObj.GetComponent<TextMesh>();
                    return _text;
                }
                return _text;
            }
        }
        public void SetNumber (int number)
        {
            Text.text = string.Empty+ number;
        }
    }
