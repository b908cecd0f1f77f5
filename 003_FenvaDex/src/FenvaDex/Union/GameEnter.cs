/*
 * Unity component that holds a camera reference assigned in the Inspector; its Awake body is
 * empty.
 */
using UnityEngine;
using UnityEngine.UI;
using FenvaDex.Union;

namespace FenvaDex.Union
{
    public class GameEnter : MonoBehaviour
    {
        [SerializeField]
        [Header("摄像机")]
        private Camera _camera;

        void Awake()
        {
        }
    }
}
