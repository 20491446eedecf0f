/*
 * Editor helper run from the component's context menu. It either instantiates a prefab under every
 * n-th child of this transform or deletes all grandchildren.
 */
using UnityEngine;

public class ObjectPlacer : MonoBehaviour
{
    [SerializeField] private GameObject _objectForPlace;
    [SerializeField] private int _skipObject = 2;

    [ContextMenu("Place Objects")]
    private void PlaceObjects()
    {
        if (_objectForPlace != null)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                // Keeps children whose index is a multiple of _skipObject. With 2, children 0, 2
                // and 4 get an object; with 1, every child does.
                if (i % _skipObject > 0)
                {
                    continue;
                }
            
                var child = transform.GetChild(i);
                var obj = Instantiate(_objectForPlace).transform;
                obj.SetParent(child, false);
                obj.localPosition = Vector3.zero;
                obj.localScale = Vector3.one;
                obj.localRotation = Quaternion.identity;
                obj.gameObject.isStatic = true;
            }
        }
    }

    [ContextMenu("Remove All")]
    private void RemoveAll()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            var child = transform.GetChild(i);

            // Runs backwards because DestroyImmediate removes the child at once and shifts the
            // later indices. This deletes every grandchild, not only the placed objects.
            for (int j = child.childCount - 1; j >= 0; j--)
            {
                var t = child.GetChild(j);
                DestroyImmediate(t.gameObject);
            }
        }
    }
}
