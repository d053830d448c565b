/*
 * Declares an empty class with no members, so it does nothing by itself.
 */
using UnityEngine;

public class CommonUtil {
}
