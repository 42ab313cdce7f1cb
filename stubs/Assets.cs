// Stand-ins for asset-store packages that no registry serves: the third-person character and
// head-look scripts (only enabled is used), the minimap item and the weapon system's pool.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class ThirdPersonUserControl : MonoBehaviour { }
    public class ThirdPersonCharacter : MonoBehaviour { }
}

public class HeadLookController : MonoBehaviour { }

public class bl_MiniMapItem : MonoBehaviour
{
    public bool iconHidden;
    public void HideItem() { iconHidden = true; }
}

namespace HWRWeaponSystem
{
    public class WeaponSystem : MonoBehaviour
    {
        public static WeaponSystem Pool;

        void Awake() { Pool = this; }

        /// <summary>Places an active copy of prefab that is destroyed after lifeTime seconds.</summary>
        public GameObject Instantiate(GameObject prefab, Vector3 position, Quaternion rotation, float lifeTime)
        {
            var copy = Instantiate(prefab, position, rotation);
            copy.SetActive(true);
            Destroy(copy, lifeTime);
            return copy;
        }
    }
}
