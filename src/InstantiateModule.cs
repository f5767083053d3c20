/*
 * Wraps new GameObject and Unity's Instantiate to create empty objects, prefab copies and UI
 * elements. The result is either a Transform or the component of type T on the new instance's root
 * object. Overloads that take a parent attach the new object to it after creating it.
 */
using UnityEngine;

public class InstantiateModule : MonoBehaviour {

    public Transform InstantiateEmptyGameObject(string name) {
        var gameObject = new GameObject(name);
        return gameObject.transform;
    }

    public Transform InstantiateEmptyGameObject(string name, Transform _parent) {
        var gameObject = new GameObject(name);
        Transform objectTransform = gameObject.transform;
        objectTransform.SetParent(_parent);
        return objectTransform;
    }

    public T InstantiateObjectWithScript<T>(Transform prefab) {
        Transform instance = Instantiate(prefab);
        // GetComponent looks only at the instance's root object and gives null when the prefab has
        // no T there.
        return instance.GetComponent<T>();
    }

    public T InstantiateObjectWithScript<T>(Transform prefab, Transform _parent) {
        Transform instance = Instantiate(prefab);
        T script = instance.GetComponent<T>();
        instance.SetParent(_parent);
        return script;
    }

    public RectTransform InstantiateCanvas(RectTransform _canvasPrefab) {
        return Instantiate(_canvasPrefab);
    }

    public T InstantiateUiElement<T>(RectTransform prefab, RectTransform _parentThatIsWithinTheCanvasHierarchy) {
        RectTransform element = Instantiate(prefab);
        // Passing false for worldPositionStays keeps the prefab's own local layout values under
        // the new parent, so the element lays out inside the canvas instead of keeping its world
        // position.
        element.SetParent(_parentThatIsWithinTheCanvasHierarchy, false);
        return element.GetComponent<T>();
    }
}
