using CyneVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;

namespace CyneVik.Tir3D
{
    public static class Utils
    {
        public static T[][] Split<T>(this T[] array, int size = 10)
        {
            return array.Select((s, i) => new { Value = s, Index = i })
                    .GroupBy(x => x.Index / size)
                    .Select(grp => grp.Select(x => x.Value).ToArray())
                    .ToArray();
        }

        public static Vector3 GetReflectVectorOffset(Vector3 reflectVector, float offset)
        {
            float angleForVector = Mathf.Atan2(reflectVector.y, reflectVector.x) * Mathf.Rad2Deg;
            angleForVector += 180f;

            // What is range for our angles? If angle is in range => enter to elseif statement
            Vector2 angleRangeRight = new Vector2(offset, 360f - offset);
            Vector2 angleRangeTop = new Vector2(90f - offset, 90f + offset);
            Vector2 angleRangeLeft = new Vector2(180f - offset, 180f + offset);
            Vector2 angleRangeBot = new Vector2(270f - offset, 270f + offset);

            // Calculate angle vector
            if (angleForVector < angleRangeRight.x)
            {
                angleForVector = angleRangeRight.x;
            }
            else if (angleForVector > angleRangeTop.x && angleForVector < angleRangeTop.y)
            {
                if (angleForVector <= 90f)
                    angleForVector = angleRangeTop.x;
                else
                    angleForVector = angleRangeTop.y;
            }
            else if (angleForVector > angleRangeLeft.x && angleForVector < angleRangeLeft.y)
            {
                if (angleForVector <= 180f)
                    angleForVector = angleRangeLeft.x;
                else
                    angleForVector = angleRangeLeft.y;
            }
            else if (angleForVector > angleRangeBot.x && angleForVector < angleRangeBot.y)
            {
                if (angleForVector <= 270f)
                    angleForVector = angleRangeBot.x;
                else
                    angleForVector = angleRangeBot.y;
            }
            else if (angleForVector > angleRangeRight.y)
            {
                angleForVector = angleRangeRight.y;
            }

            // Calculate backAngle vector
            angleForVector -= 180f;

            return new Vector3(Mathf.Cos(Mathf.Deg2Rad * angleForVector), Mathf.Sin(Mathf.Deg2Rad * angleForVector), 0f);
        }


        public static string FormatTime(float time)
        {
            var minutes = Mathf.Floor(time / 60f);
            var seconds = Mathf.Floor(time - minutes * 60);

            return string.Format("{0:00}:{1:00}", minutes, seconds);
        }

        public static bool IsNotUIClick()
        {
#if UNITY_STANDALONE || (UNITY_WEBPLAYER && !UNITY_ANDROID && !UNITY_IPHONE)
        return !EventSystem.current.IsPointerOverGameObject ();
#else
            return !EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId);
#endif
        }


        public static int ExtractNumber(string text)
        {
            // extract the sequence number from the file name
            Match result = Regex.Match(text, @"(\d+)");
            if (result == null)
                return 0;
            int number;
            if (!int.TryParse(result.Value, out number))
                return 0;

            return number;
        }

        /// <summary>
        /// Return scaled world rect with scale multiplier
        /// </summary>
        public static Rect GetWorldRect(RectTransform rt, Vector2 scale)
        {
            // Convert the rectangle to world corners and grab the top left
            Vector3[] corners = new Vector3[4];
            rt.GetWorldCorners(corners);
            Vector3 topLeft = corners[0];

            Vector2 scaledSize = new Vector2(scale.x * rt.rect.size.x, scale.y * rt.rect.size.y);

            return new Rect(topLeft, scaledSize);
        }

        public static void ClearTransform(this Transform parentTransform)
        {
            List<Transform> toDestroy = new List<Transform>();
            foreach (Transform t in parentTransform)
                toDestroy.Add(t);
            foreach (Transform t in toDestroy)
                UnityEngine.Object.DestroyImmediate(t.gameObject);
        }

        public static T[] Slice<T>(T[] arr, int indexFrom, int indexTo)
        {
            if (indexFrom > indexTo)
            {
                throw new ArgumentOutOfRangeException("indexFrom is bigger than indexTo!");
            }

            int length = indexTo - indexFrom;
            T[] result = new T[length];
            Array.Copy(arr, indexFrom, result, 0, length);

            return result;
        }

        public static void DebugOutputGrid<T>(T[,] grid)
        {
            string textString = String.Empty;

            for (int y = 0; y < grid.GetLength(1); y++)
            {
                for (int x = 0; x < grid.GetLength(0); x++)
                {
                    textString += grid[x, y] + ",";
                }
                textString += "\n";
            }
            Debug.Log(textString);
        }
        public static T[] ExceptElement<T>(this T[] arr, int idx)
        {
            var newArr = new T[arr.Length - 1];
            if (idx > 0)
                Array.Copy(arr, newArr, idx);
            if (idx < arr.Length - 1)
                Array.Copy(arr, idx + 1, newArr, idx, arr.Length - idx - 1);

            return newArr;
        }
        public static T[] ReplaceElement<T>(this T[] arr, int idx, T elem)
        {
            var newArr = new T[arr.Length];
            Array.Copy(arr, newArr, arr.Length);
            newArr[idx] = elem;

            return newArr;
        }

        public static IEnumerable<int> ReverseRange(int start, int count)
        {
            int i = start;
            for (int n = 0; n < count; n++)
            {
                yield return i;
                --i;
            }
        }
    }
}
