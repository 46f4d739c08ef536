using UnityEngine;

namespace LANLETEC{
}
