using UnityEngine;

namespace Assets.Source.Utilities
{
    /// <summary> Keeps the object's often used components, so each is looked up once </summary>
    public class CustomMono : MonoBehaviour
    {
        protected GameObject cGameObject;
        protected Transform cTransform;
        protected BoxCollider cBoxCollider;
        protected Rigidbody cRigidBody;

        public void initializeCustomMono()
        {
            cGameObject = gameObject;
            cTransform = transform;
            cBoxCollider = GetComponent<BoxCollider>();
            cRigidBody = GetComponent<Rigidbody>();
        }
    }
}
