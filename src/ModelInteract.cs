/*
 * Only an empty Start is defined, so attaching this component adds no behaviour.
 */
using UnityEngine;
/// <summary>
/// 碰触物体交互类
/// </summary>
public class ModelInteract :MonoBehaviour {

    void Start()
    {
    }
}
