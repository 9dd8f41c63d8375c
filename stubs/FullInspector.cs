// Stand-in for FullInspector, an editor asset for Unity's inspector: the base classes and the attributes
// that the scripts name. The attributes only mark members; there is no inspector here.
using System;
using UnityEngine;

namespace FullInspector
{
	public class BaseBehavior<TSerializer> : MonoBehaviour
	{
		protected virtual void Awake() {}
	}

	public class BaseObject {}

	public class FullSerializerSerializer {}

	public class ShowInInspectorAttribute : Attribute {}

	public class InspectorDividerAttribute : Attribute {}

	public class InspectorTooltipAttribute : Attribute
	{
		public InspectorTooltipAttribute(string tooltip) {}
	}

	public class InspectorCategoryAttribute : Attribute
	{
		public InspectorCategoryAttribute(string category) {}
	}

	public class InspectorHeaderAttribute : Attribute
	{
		public InspectorHeaderAttribute(string header) {}
	}

	public class InspectorNameAttribute : Attribute
	{
		public InspectorNameAttribute(string name) {}
	}

	public class InspectorMarginAttribute : Attribute
	{
		public InspectorMarginAttribute(int margin) {}
	}

	public class InspectorOrderAttribute : Attribute
	{
		public InspectorOrderAttribute(double order) {}
	}
}

namespace FullInspector.Internal
{
	public class InspectorHidePrimaryAttribute : Attribute {}
}

namespace FullSerializer
{
	public class NotSerializedAttribute : Attribute {}
}
