// Stand-in for the Unity engine: Instantiate. Clones a whole hierarchy: new component instances (field
// initialisers run), public and [SerializeField] fields copied, arrays, Lists and [Serializable] objects copied
// deep, and references into the copied hierarchy pointed at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		public static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null)
			{
				// An Object that is neither a GameObject nor a Component gets a shallow copy here,
				// sharing its arrays, lists and other referenced objects with the original,
				// whereas Unity copies its serialized data.
				var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(srcGo.transform, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			root.name = srcGo.name + "(Clone)";
			if (parent != null) root.transform.SetParent(parent, false);
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			if (!root.isAsset && !Engine.Loading && root.activeInHierarchy) Engine.AwakenTree(root);
			return map[original];
		}

		static GameObject CopyTree(Transform src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.gameObject.name, Engine.BuildingAsset, src is RectTransform);
			go.tag = src.gameObject.tag;
			go.layer = src.gameObject.layer;
			go.activeSelf_ = src.gameObject.activeSelf;
			map[src.gameObject] = go;
			map[src] = go.transform;
			foreach (Component c in src.gameObject.components)
				if (!(c is Transform)) map[c] = go.Attach(c.GetType());
			foreach (Transform child in src.children)
			{
				GameObject cg = CopyTree(child, map);
				Engine.RemoveRoot(cg);
				cg.transform.parentT = go.transform;
				go.transform.children.Add(cg.transform);
			}
			return go;
		}

		static FieldInfo[] Fields(Type type)
		{
			if (fieldCache.TryGetValue(type, out FieldInfo[] result)) return result;
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				bool engineLevel = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized || f.IsDefined(typeof(CompilerGeneratedAttribute))) continue;
					if (engineLevel || f.IsPublic || f.IsDefined(typeof(SerializeField), true)) list.Add(f);
				}
			}
			return fieldCache[type] = list.ToArray();
		}

		internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(src.GetType()))
				f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map));
		}

		static object CopyValue(object value, Type declared, Dictionary<Object, Object> map)
		{
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			Type t = value.GetType();
			if (t.IsPrimitive || t.IsEnum || value is string || value is Delegate) return value;
			if (value is Array a)
			{
				Type et = t.GetElementType();
				Array copy = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), et, map), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(t);
				Type et = t.GetGenericArguments()[0];
				foreach (object e in (IList)value) list.Add(CopyValue(e, et, map));
				return list;
			}
			if (t.IsValueType) return value;
			if (t.IsDefined(typeof(SerializableAttribute), false) && !(value is IDictionary))
			{
				object copy = RuntimeHelpers.GetUninitializedObject(t);
				CopyAllFields(value, copy, map);
				return copy;
			}
			// A Dictionary, a delegate or an object whose class lacks [Serializable] is shared
			// with the original by reference; Unity does not serialize such fields, so its copy
			// keeps what the new component's field initialisers gave.
			return value;
		}

		static void CopyAllFields(object src, object dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map));
		}
	}
}
