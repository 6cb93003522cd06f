/*
 * Keeps inactive GameObjects parented under this component and hands them out. The first object
 * released is a template that gets cloned whenever it is the only entry left.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AIE2D
{
    public class ObjectPool : MonoBehaviour
    {
        private List<GameObject> _objectList = new List<GameObject>();

        public void CreateInitialPool(GameObject orizinal, int objectNum = 1)
        {
            orizinal.SetActive(false);
            Release(orizinal);
            var tempObjects = new List<GameObject>();
            // Taking objectNum objects before releasing any forces that many clones; objectNum 3
            // leaves four entries, the template plus three clones.
            for (int i = 0; i < objectNum; i++)
            {
                tempObjects.Add(Get());
            }
            foreach(var tempObject in tempObjects)
            {
                Release(tempObject);
            }
        }

        public GameObject Get()
        {
            GameObject result = null;

            // The template at index 0 is cloned, not removed, so Get never empties the list; at
            // least one Release must come first.
            if (_objectList.Count == 1)
            {
                result = Instantiate(_objectList[0], transform);
            }
            else
            {
                result = _objectList[_objectList.Count - 1];
                _objectList.Remove(result);
            }

            result.SetActive(true);
            return result;
        }

        public T Get<T>() where T : Component
        {
            return Get().GetComponent<T>();
        }

        public void Release(GameObject target)
        {
            target.SetActive(false);
            target.transform.SetParent(transform);
            _objectList.Add(target);
        }
    }
}
