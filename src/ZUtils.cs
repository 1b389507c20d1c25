using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;

public static class ZUtils
{

    #region 枚举

    /// <summary>
    /// 数值比较方式
    /// </summary>
    public enum COMPARISION_TYPES
    {
        MIN_INCLUSIVE,//含最小值，不含最大值
        BOTH_INCLUSIVE, //全含
        MAX_INCLUSIVE //不含最小值，含最大值
    }

    #endregion

    #region 通用函数

    /// <summary>
    /// C#中更方便地枚举类型库值
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static IEnumerable<T> GetEnumList<T>()
    {
        // The Cast is needed because Enum.GetValues returns an untyped Array; T must be an enum
        // type or GetValues throws ArgumentException.
        return Enum.GetValues(typeof(T)).Cast<T>();
    }


    /// <summary>
    /// 如果目标物体上挂载了某个脚本,删除该脚本
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="go"></param>
    public static void DestroyComponentIfExists<T>(GameObject go, bool forceImmediate = true) where T : Component
    {
        // Only the first component of type T is removed. DestroyImmediate removes it at once;
        // Destroy waits until the end of the current frame.
        T component = go.GetComponent<T>();
        if (component != null)
        {
            if (forceImmediate)
            {
                UnityEngine.Object.DestroyImmediate(component);
            }
            else
            {
                UnityEngine.Object.Destroy(component);
            }
        }
    }

    /// <summary>
    /// 如果目标物体上有某个脚本 开关脚本
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="go"></param>
    /// <param name="val"></param>
    public static void EnableComponentIfExists<T>(GameObject go, bool val) where T : Behaviour
    {
        T component = go.GetComponent<T>();
        if (component != null)
        {
            component.enabled = val;
        }
    }

    /// <summary>
    /// 如果目标物体上有若干个某个脚本 开关脚本
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="go"></param>
    /// <param name="val"></param>
    public static void EnableAllComponentsIfExists<T>(GameObject go, bool val) where T : Behaviour
    {

        // Unlike EnableComponentIfExists, this switches every T on the object, not just the first
        // one.
        T[] components = go.GetComponents<T>();
        for (int i = 0; i < components.Length; i++)
        {
            if (components[i] != null)
            {
                components[i].enabled = val;
            }
        }

    }

    /// <summary>
    /// 获取某个游戏物体的所有子一级物体，然后添加到一个列表中
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public static List<Transform> GetChildren(Transform target)
    {
        // Collects every descendant, not only direct children; each child's own descendants are
        // added before the child. A transform with no children gives an empty list.
        List<Transform> children = new List<Transform>();

        foreach (Transform child in target)
        {
            children.AddRange(GetChildren(child));

            children.Add(child);
        }

        return children;
    }

    /// <summary>
    /// 获取unity持续内存存储路径
    /// </summary>
    /// <returns></returns>
    public static string GetPath()
    {
        // The trailing slash lets callers append a file name directly.
        return Application.persistentDataPath + "/";
    }

    /// <summary>
    /// 修改游戏物体的Layer值
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="newLayer"></param>
    public static void SetLayerRecursively(GameObject obj, int newLayer)
    {
        if (null == obj)
        {
            return;
        }

        // The object is set first, then each child subtree depth-first.
        obj.layer = newLayer;

        foreach (Transform child in obj.transform)
        {
            if (null == child)
            {
                continue;
            }
            SetLayerRecursively(child.gameObject, newLayer);
        }
    }

    /// <summary>
    /// 设置某个游戏物体的Active状态
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="active"></param>
    public static void SetActiveRecursively(GameObject obj, bool active)
    {
        if (null == obj)
        {
            return;
        }

        // Every child gets the same flag, so its own active state changes too, not just the
        // parent's.
        obj.SetActive(active);
        foreach (Transform child in obj.transform)
        {
            if (null == child)
            {
                continue;
            }
            SetActiveRecursively(child.gameObject, active);
        }
    }

    /// <summary>
    /// 在RGB范围内得到Color
    /// </summary>
    /// <param name="r"></param>
    /// <param name="g"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static Color GetRGBColor(float r, float g, float b)
    {
        // Takes 0–255 channels; (255, 128, 0) gives about (1, 0.502, 0). Alpha is left at 1.
        return new Color(r / 255f, g / 255f, b / 255f);
    }

    /// <summary>
    /// 随机化List
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="listOfItems"></param>
    public static void RandomizeList<T>(ref List<T> listOfItems)
    {
        // An empty list returns at once. Each position is swapped with a random index from itself
        // to the end of the list, and a new System.Random is made on each call.
        if (listOfItems.Count == 0)
        {
            return;
        }

        T temp;
        System.Random random = new System.Random();
        for (int i = 0; i < listOfItems.Count; i++)
        {
            int randIndex = random.Next(i, listOfItems.Count);
            temp = listOfItems[randIndex];
            listOfItems[randIndex] = listOfItems[i];
            listOfItems[i] = temp;
        }
    }

    /// <summary>
    /// 判断List中是否包含某个元素
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="listOfItems"></param>
    /// <param name="item"></param>
    /// <returns></returns>
    public static bool DoesListContainItem<T>(ref List<T> listOfItems, T item)
    {
        if (listOfItems.Count == 0)
        {
            return false;
        }

        for (int i = 0; i < listOfItems.Count; i++)
        {
            // Equals is called on each element, so the list must hold no null entries.
            if (listOfItems[i].Equals(item))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 判断某个整数是否在另外两个数值之间
    /// </summary>
    /// <param name="val"></param>
    /// <param name="minVal"></param>
    /// <param name="maxVal"></param>
    /// <param name="comparisonType"></param>
    /// <returns></returns>
    public static bool IsValueInBetween(int val, int minVal, int maxVal, COMPARISION_TYPES comparisonType)
    {
        switch (comparisonType)
        {
            case COMPARISION_TYPES.MIN_INCLUSIVE:
                // With val 5 and range 5 to 10, MIN_INCLUSIVE and BOTH_INCLUSIVE give true and
                // MAX_INCLUSIVE gives false.
                return val >= minVal && val < maxVal;
            case COMPARISION_TYPES.BOTH_INCLUSIVE:
                return val >= minVal && val <= maxVal;
            case COMPARISION_TYPES.MAX_INCLUSIVE:
                return val > minVal && val <= maxVal;
        }
        // Reached only for a value outside the three defined comparison types.
        return false;
    }
    /// <summary>
    /// 判断某个浮点数是否在另外两个数值之间
    /// </summary>
    /// <param name="val"></param>
    /// <param name="minVal"></param>
    /// <param name="maxVal"></param>
    /// <param name="comparisonType"></param>
    /// <returns></returns>
    public static bool IsValueInBetween(float val, float minVal, float maxVal, COMPARISION_TYPES comparisonType)
    {
        switch (comparisonType)
        {
            case COMPARISION_TYPES.MIN_INCLUSIVE:
                // Same rules as the int overload, using exact float comparison.
                return val >= minVal && val < maxVal;
            case COMPARISION_TYPES.BOTH_INCLUSIVE:
                return val >= minVal && val <= maxVal;
            case COMPARISION_TYPES.MAX_INCLUSIVE:
                return val > minVal && val <= maxVal;
        }
        return false;
    }
    /// <summary>
    /// 清空1个字节 -> 00000000
    /// </summary>
    /// <param name="byteVal"></param>
    public static void ClearByte(ref byte byteVal)
    {
        byteVal = 0;
    }

    /// <summary>
    /// 填满一个字节 -> 11111111
    /// </summary>
    /// <param name="byteVal"></param>
    public static void FillByte(ref byte byteVal)
    {
        byteVal = byte.MaxValue;
    }

    /// <summary>
    /// 判断1个字节是否为空 -> 00000000 输出ture
    /// </summary>
    /// <param name="byteVal"></param>
    /// <returns></returns>
    public static bool IsByteEmpty(ref byte byteVal)
    {
        return byteVal == 0;
    }

    /// <summary>
    /// 设置字节中的某位为1
    /// 比如1个字节，想要设置其中第四位变为1 -> 00001000
    /// </summary>
    /// <param name="byteVal"></param>
    /// <param name="num"></param>
    public static void SetBit(ref byte byteVal, int num)
    {
        // num is a bit index counted from 0, so num 3 sets 00001000 (8). Use 0 to 7, because the
        // byte cast drops higher bits.
        byteVal = (byte)(byteVal | (1 << num));
    }

    /// <summary>
    /// 清除字节中的某位
    /// </summary>
    /// <param name="byteVal"></param>
    /// <param name="num"></param>
    public static void ClearBit(ref byte byteVal, int num)
    {
        // ~ yields an int with every other bit set, and the byte cast keeps the low 8; 11111111
        // with num 0 gives 11111110.
        byteVal = (byte)(byteVal & (~(1 << num)));
    }

    /// <summary>
    /// 判断字节中的某位是否为1
    /// </summary>
    /// <param name="byteVal"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public static bool IsBitSet(ref byte byteVal, int num)
    {
        // For 6 (00000110), num 1 gives true and num 0 gives false.
        return (byteVal & (1 << num)) != 0;
    }

    /// <summary>
    /// 用现在的分辨率计算宽高比 
    /// </summary>
    /// <returns></returns>
    public static float screenAspect()
    {
        return (float)Screen.currentResolution.width / Screen.currentResolution.height;
    }

    /// <summary>
    /// 修改数组内每个数值的方法
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="array"></param>
    /// <param name="func"> 修改数组元素的任意方法</param>
    public static void ModifyArray<T>(ref T[] array, Func<T, T> func)
    {
        for (int i = 0; i < array.Length; i++)
        {
            // Each element is replaced in place by func's result, in index order.
            array[i] = func(array[i]);
        }
    }

    /// <summary>
    /// 判断数组中是否包含某个特定的数值
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="array"></param>
    /// <param name="val"></param>
    /// <returns></returns>
    public static bool DoesArrayContainItem<T>(ref T[] array, T val)
    {
        for (int i = 0; i < array.Length; i++)
        {
            // Equals is called on each element, so the array must hold no null entries.
            if (array[i].Equals(val))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 测试某个随机概率
    /// </summary>
    /// <param name="percent"></param>
    /// <returns></returns>
    public static bool RandomTest(int percent)
    {
        // The int Range excludes 100 and yields 0 to 99; percent 30 passes on 30 of those 100
        // values. Zero or less never passes, and 100 or more always passes.
        if (UnityEngine.Random.Range(0, 100) < percent)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion
}
