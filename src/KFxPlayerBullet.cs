/*
 * Moves a spawned bullet effect along a fixed direction at a set speed and, on the host, has the
 * player manager remove it when its trigger touches anything not tagged "Player". Init supplies
 * the owner, the ID and the speed, and adds the collision parts; until it runs, the speed is zero.
 */
using UnityEngine;

public class KFxPlayerBullet : KObject
{
    long objectID;
    public long ObjectID { get { return objectID; } }

    KPlayerCharacter parentPlayer;

    Vector3 direction;
    float objectSpeed;

    protected override void OnInitialize()
    {
        // The facing is captured once, so later rotation does not steer the bullet.
        direction = transform.forward;
    }

    protected override void OnUpdate(float deltaTime)
    {
        transform.position += direction * deltaTime * objectSpeed; ;
    }

    protected override void OnFinalize() { }

    public void Init(KPlayerCharacter player, long ID, float speed)
    {
        parentPlayer = player;
        objectID = ID;
        objectSpeed = speed;

        NcAutoDestruct _autoDes = gameObject.GetComponent<NcAutoDestruct>();
        // Turns off automatic destruction, leaving removal to the player manager by objectID.
        _autoDes.enabled = false;
        SphereCollider col = gameObject.AddComponent<SphereCollider>();
        col.isTrigger = true;
        col.radius = 0.2f;
        // A kinematic rigidbody without gravity lets trigger events fire while the position is set
        // by hand.
        Rigidbody _rigidBody = gameObject.AddComponent<Rigidbody>();
        _rigidBody.useGravity = false;
        _rigidBody.isKinematic = true;
    }

    void OnTriggerEnter(Collider other)
    {
        // Only the host acts on hits.
        if (KGlobalData.Ins.isHost)
        {
            Debug.Log(other.name);
            if (other.tag != "Player")
            {
                KSingleton<KPlayerManager>.ins.RemoveFxPlayerBullet(objectID);
            }
        }
    }

}
