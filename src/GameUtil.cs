/*
 * Static helpers and extension methods shared across the game: identifier generation, component
 * and child-transform shortcuts, pixel-level texture work, time formatting, partial copying of 2D
 * component settings, a direction-to-angle conversion and string encryption. The class has no
 * fields, so the methods share no state and can be called in any order. FlipWithoutChildren uses
 * getAllChildren to take a snapshot of the children before it reparents them. Decrypt expects
 * exactly the Base64 layout that Encrypt produces, an IV followed by the ciphertext, and the same
 * key string.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

using System.IO;
using System.Security.Cryptography;
using System.Text;

public static class GameUtil
{
    public static string NewGuid()
    {
        string str = CSharpVitamins.ShortGuid.NewGuid();
        return str;
    }
    
    /// <summary>
    /// Only the first 8 of the GUID's 16 bytes are used, and BitConverter reads them in the
    /// machine's byte order.
    /// </summary>
    public static long NewGuidLong()
    {
        Guid guid = Guid.NewGuid();
        byte[] ba = guid.ToByteArray();
        long v = BitConverter.ToInt64(ba, 0);
        return v;
    }

    public static bool IsUnityDevelopmentBuild()
    {
        return false;
    }
    
    public static T GetOrAddComponent<T>(this GameObject obj) where T : Component
    {
        T component = obj.GetComponent<T>();
        if(component == null)
        {
            component = obj.AddComponent<T>();
        }
        return component;
    }
    
    /// <summary>
    /// 复制list的内容到另一个list
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="other"></param>
    /// <typeparam name="T"></typeparam>
    public static void CopyValuesTo<T>(this ICollection<T> obj, ICollection<T> other)
    {
        other.Clear();
        foreach (var v in obj)
            other.Add(v);
    }
    
    public static Color getColorFromString(string htmlValue)
    {
        Color colour;
        if (ColorUtility.TryParseHtmlString(htmlValue, out colour))
        {
            return colour;
        }
        else
        {
            return Color.white;
        }
    }
    
    /// <summary>
    /// 删除子物体
    /// </summary>
    /// <param name="transform"></param>
    /// <returns></returns>
    public static Transform Clear(this Transform transform)
    {
        // Destroy takes effect at the end of the frame, so the children are still present and
        // counted right after this returns, and the loop can keep enumerating while it destroys
        // them.
        foreach (Transform t in transform)
        {
            UnityEngine.Object.Destroy(t.gameObject);
        }
        return transform;
    }
    
    public static IList<Transform> getAllChildren(this Transform transform)
    {
        var children = new List<Transform>();
        foreach (Transform t in transform)
        {
            children.Add(t);
        }
        return children;
    }
    
    //转换图片大小
    public static Texture2D CeateTexture_With_Scale(Texture2D source, int rate)
    {
        // Nearest-neighbour upscale: output pixel (j, i) reads source pixel (j / rate, i / rate)
        // with integer division. A 4x3 source at rate 2 becomes 8x6, and output pixel (5, 3)
        // copies source pixel (2, 1). The source texture must be readable.
        var rootW = source.width * rate;
        var rootH = source.height * rate;
        var newT2d = new Texture2D(rootW, rootH, source.format, false);

        for (int i = 0; i < newT2d.height; ++i)
        {
            for (int j = 0; j < newT2d.width; ++j)
            {
                Color newColor = source.GetPixel(j / rate, i / rate);
                newT2d.SetPixel(j, i, newColor);
            }
        }
        newT2d.Apply();
        return newT2d;
    }

    //画矩形。坐标是左下角起始点，宽度，高度
    public static void DrawRect(Texture2D texture, Rect rect, Color color)
    {
        // The position is truncated to int, but the loops compare against the float size, so a
        // width of 2.5 fills three columns (x = 0, 1, 2).
        for (int y = 0; y < rect.height; y++)
        {
            for (int x = 0; x < rect.width; x++)
            {
                texture.SetPixel((int)rect.x + x, (int)rect.y + y, color);
            }
        }
        texture.Apply();
    }

    public static Texture2D LoadTexture(string FilePath)
    {
        // Load a PNG or JPG file from disk to a Texture2D
        // Returns null if load fails

        if (File.Exists(FilePath))
        {
            var fileData = File.ReadAllBytes(FilePath);
            var tex2D = new Texture2D(2, 2);           // Create new "empty" texture
            if (tex2D.LoadImage(fileData))            // Load the imagedata into the texture (size is set automatically)
                return tex2D;                 // If data = readable -> return texture
            
        }
        return null;                     // Return null if load failed
    }

    /// <summary>
    /// 反转父物体的scale.x,子物体不会受影响
    /// </summary>
    /// <param name="transform"></param>
    /// <param name="unFlipTags"></param>
    public static void FlipWithoutChildren(this Transform transform, string unFlipTags = null)
    {
        // 保存子物体
        IList<Transform> children = getAllChildren(transform);
        
        // 与父节点脱离关系
        foreach (Transform child in children)
        {
            // Reparenting to null keeps each child's world pose, so the flip below does not mirror
            // it. A child whose tag equals unFlipTags stays attached and flips with the parent.
            if (string.IsNullOrEmpty(unFlipTags) || !unFlipTags.Equals(child.tag))
            {
                child.parent = null; 
            }
        }
        
        // 反转父物体
        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
        
        // 重新建立父子关系
        foreach (Transform child in children)
        {
            if (string.IsNullOrEmpty(unFlipTags) || !unFlipTags.Equals(child.tag))
            {
                // Reattaching keeps the world pose and gives the child a compensating local
                // transform. Detached children return at the end of the sibling order, after any
                // children that stayed attached.
                child.parent = transform; 
            }
        }
    }

    

    public static string ToMinuteSecondString(int Second)
    {
        // For example, 125 gives "2:05", while 45 gives just "45", with no minute part and no
        // padding.
        int Min = Second / 60;
        int sec = Second % 60;
        if (Min != 0)
        {
            return Min + ":" + sec.ToString("00");
        }
        
        return sec.ToString();
    }
    
    
    public static void GetCopyOf(this SpriteRenderer comp, SpriteRenderer other)
    {
        comp.sprite = other.sprite;
    }
    
    public static void GetCopyOf(this Rigidbody2D comp, Rigidbody2D other)
    {
        comp.mass = other.mass;
        comp.drag = other.drag;
        comp.angularDrag = other.angularDrag;
        comp.gravityScale = other.gravityScale;
    }
    

    public static void GetCopyOf(this PolygonCollider2D comp, PolygonCollider2D other)
    {
        comp.points = other.points;
    }
    
    #region 特效函数
    
    public static float GetAngle(float x, float y)
    {
        // Atan2 with x and y swapped measures the angle from the +Y axis, and negating it matches
        // Unity's z rotation: (1, 0) gives -90 and (0, 1) gives 0.
        float torad = Mathf.Atan2(x, y);
        float angle = -torad * Mathf.Rad2Deg;
        return angle;
    }
    
        
    //加密
    public static string Encrypt(string toEncrypt, string key)
    {
        // The key string's UTF-8 bytes are used directly as the key, so they must come to 16, 24
        // or 32 bytes, or setting Key throws.
        byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
        byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
 
        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = CipherMode.CBC;
        rDel.Padding = PaddingMode.PKCS7;
        ICryptoTransform cTransform = rDel.CreateEncryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

        // A new IV is generated for each call, so the same text encrypts differently each time.
        // Five bytes of text pad to one 16-byte block, and with the 16-byte IV in front this gives
        // 32 bytes, or 44 Base64 characters.
        byte[] ivArray = rDel.IV;
        byte[] outputArray = new byte[ivArray.Length + resultArray.Length];
        Buffer.BlockCopy(ivArray, 0, outputArray, 0, ivArray.Length);
        Buffer.BlockCopy(resultArray, 0, outputArray, ivArray.Length, resultArray.Length);
 
        return Convert.ToBase64String(outputArray, 0, outputArray.Length);
    }

    //解密
    public static string Decrypt(string toDecrypt, string key)
    {
        byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
        byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);

        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = CipherMode.CBC;
        rDel.Padding = PaddingMode.PKCS7;

        // The default 128-bit block size means the first 16 decoded bytes are taken as the IV and
        // the rest as ciphertext, which is the layout Encrypt writes.
        byte[] ivArray = new byte[rDel.BlockSize / 8];
        Buffer.BlockCopy(toEncryptArray, 0, ivArray, 0, ivArray.Length);
        rDel.IV = ivArray;

        ICryptoTransform cTransform = rDel.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, ivArray.Length, toEncryptArray.Length - ivArray.Length);

        return UTF8Encoding.UTF8.GetString(resultArray);
    }

    #endregion
}
