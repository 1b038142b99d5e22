/*
 * Empty types: four behaviours and one plain class, with no members of their own.
 */
using UnityEngine;

// 礼包界面的控件类型
public class UIImage : MonoBehaviour
{
}

public class UIButton : MonoBehaviour
{
}

public class UIText : MonoBehaviour
{
}

public class UIImageTextDot : MonoBehaviour
{
}

public class PackagePaymentInfo
{
}
