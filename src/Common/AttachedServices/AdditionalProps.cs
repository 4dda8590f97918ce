/*
 * Holds a set of attached dependency properties that styles and templates can read from any
 * element: extra content, captions, a symbol and its size, alignment, visibility, a transform and
 * several bool flags. Each property follows one pattern: a static readonly registration with owner
 * AdditionalProps and a default value, plus a Get/Set pair. The pair rejects a null element with
 * ArgumentNullException, then reads or writes through the element's own GetValue/SetValue. No
 * change callbacks are registered, so the properties only store values and any behaviour comes
 * from whatever reads them. Bool setters pass their value through ToBoxedBool, while the others
 * hand SetValue the value directly.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

using Resto.Front.Api.DeliveryExternalCourierService.Extensions;

namespace Resto.Front.Api.DeliveryExternalCourierService.Common.AttachedServices
{
	/// <summary>
	/// WPF finds the accessors by the naming convention Get{Name}/Set{Name} matching the registered
	/// name, so renaming a method or the registered string breaks XAML use of that property.
	/// </summary>
	public static class AdditionalProps
	{
		#region public static attached DependencyProperty AdditionalContent { get; set; }

		/// <summary>
		/// Registered as object with no explicit default, so an element that never sets it reads
		/// null, and any kind of value is accepted because SetValue checks only against object.
		/// </summary>
		public static readonly DependencyProperty AdditionalContentProperty = DependencyProperty.RegisterAttached("AdditionalContent", typeof(object), typeof(AdditionalProps), new PropertyMetadata(default));

		public static object? GetAdditionalContent(FrameworkElement element)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			return element.GetValue(AdditionalContentProperty);
		}

		public static void SetAdditionalContent(FrameworkElement element, object? value)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			element.SetValue(AdditionalContentProperty, value);
		}

		#endregion

		#region public static attached DependencyProperty Title { get; set; }

		/// <summary>
		/// Typed as string, so SetValue rejects a non-string value with an ArgumentException; an
		/// element that never sets Title reads null, which the nullable getter reflects.
		/// </summary>
		public static readonly DependencyProperty TitleProperty = DependencyProperty.RegisterAttached("Title", typeof(string), typeof(AdditionalProps), new PropertyMetadata(default));

		public static string? GetTitle(FrameworkElement element)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			return (string?)element.GetValue(TitleProperty);
		}

		public static void SetTitle(FrameworkElement element, string? value)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			element.SetValue(TitleProperty, value);
		}

		#endregion

		#region public static attached DependencyProperty Message { get; set; }

		/// <summary>
		/// Same shape as Title: string-typed and null until set.
		/// </summary>
		public static readonly DependencyProperty MessageProperty = DependencyProperty.RegisterAttached("Message", typeof(string), typeof(AdditionalProps), new PropertyMetadata(default));

		public static string? GetMessage(FrameworkElement element)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			return (string?)element.GetValue(MessageProperty);
		}

		public static void SetMessage(FrameworkElement element, string? value)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			element.SetValue(MessageProperty, value);
		}

		#endregion

		#region public static attached DependencyProperty Uppercase { get; set; }

		/// <summary>
		/// Unlike the other bool flags, this one defaults to true, so an element reads true until
		/// Uppercase is explicitly set to false.
		/// </summary>
		public static readonly DependencyProperty UppercaseProperty = DependencyProperty.RegisterAttached("Uppercase", typeof(bool), typeof(AdditionalProps), new PropertyMetadata(true));

		public static bool GetUppercase(FrameworkElement element)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			// The unboxing cast holds because the registration fixes the type to bool and the
			// default is a bool.
			return (bool)element.GetValue(UppercaseProperty);
		}

		public static void SetUppercase(FrameworkElement element, bool value)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			element.SetValue(UppercaseProperty, value.ToBoxedBool());
		}

		#endregion

		#region public static attached DependencyProperty Symbol { get; set; }

		/// <summary>
		/// Object-typed like AdditionalContent, so the symbol may be any object; it reads null
		/// until set.
		/// </summary>
		public static readonly DependencyProperty SymbolProperty = DependencyProperty.RegisterAttached("Symbol", typeof(object), typeof(AdditionalProps), new PropertyMetadata(default));

		public static object? GetSymbol(FrameworkElement element)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			return element.GetValue(SymbolProperty);
		}

		public static void SetSymbol(FrameworkElement element, object? value)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			element.SetValue(SymbolProperty, value);
		}

		#endregion

		#region public static attached DependencyProperty SymbolFontSize { get; set; }

		/// <summary>
		/// The default is given as default(double), so the stored default is a boxed 0.0 that the
		/// getter's (double) unbox accepts; an element that never sets it reads 0.
		/// </summary>
		public static readonly DependencyProperty SymbolFontSizeProperty = DependencyProperty.RegisterAttached("SymbolFontSize", typeof(double), typeof(AdditionalProps), new PropertyMetadata(default(double)));

		public static double GetSymbolFontSize(FrameworkElement element)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			return (double)element.GetValue(SymbolFontSizeProperty);
		}

		public static void SetSymbolFontSize(FrameworkElement element, double value)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			element.SetValue(SymbolFontSizeProperty, value);
		}

		#endregion

		#region public static attached DependencyProperty AdditionalContentVisibility { get; set; }

		/// <summary>
		/// Defaults to Visibility.Visible, so the value reads Visible unless an element sets Hidden
		/// or Collapsed.
		/// </summary>
		public static readonly DependencyProperty AdditionalContentVisibilityProperty = DependencyProperty.RegisterAttached("AdditionalContentVisibility", typeof(Visibility), typeof(AdditionalProps), new PropertyMetadata(Visibility.Visible));

		public static Visibility GetAdditionalContentVisibility(FrameworkElement element)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			return (Visibility)element.GetValue(AdditionalContentVisibilityProperty);
		}

		public static void SetAdditionalContentVisibility(FrameworkElement element, Visibility value)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			element.SetValue(AdditionalContentVisibilityProperty, value);
		}

		#endregion

		#region public static attached DependencyProperty TextAlignment { get; set; }

		/// <summary>
		/// Defaults to TextAlignment.Center rather than the enum's first member, Left.
		/// </summary>
		public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.RegisterAttached("TextAlignment", typeof(TextAlignment), typeof(AdditionalProps), new PropertyMetadata(TextAlignment.Center));

		public static TextAlignment GetTextAlignment(FrameworkElement element)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			return (TextAlignment)element.GetValue(TextAlignmentProperty);
		}

		public static void SetTextAlignment(FrameworkElement element, TextAlignment value)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			element.SetValue(TextAlignmentProperty, value);
		}

		#endregion

		#region public static attached DependencyProperty IgnoreLayoutTransform { get; set; }

		public static readonly DependencyProperty IgnoreLayoutTransformProperty = DependencyProperty.RegisterAttached("IgnoreLayoutTransform", typeof(bool), typeof(AdditionalProps), new PropertyMetadata(false));

		/// <summary>
		/// The accessors take ButtonBase, and XAML uses the first parameter type of the accessor to
		/// decide where an attached property may be set. In markup it can therefore be attached
		/// only to ButtonBase types, while the registration itself places no such limit on code
		/// calling GetValue. It defaults to false.
		/// </summary>
		public static bool GetIgnoreLayoutTransform(ButtonBase element)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			return (bool)element.GetValue(IgnoreLayoutTransformProperty);
		}

		public static void SetIgnoreLayoutTransform(ButtonBase element, bool value)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			element.SetValue(IgnoreLayoutTransformProperty, value.ToBoxedBool());
		}

		#endregion

		#region public static attached DependencyProperty IsSelected { get; set; }

		/// <summary>
		/// Defaults to false and is a plain stored flag, separate from any selection state a
		/// control keeps itself.
		/// </summary>
		public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.RegisterAttached("IsSelected", typeof(bool), typeof(AdditionalProps), new PropertyMetadata(false));

		public static bool GetIsSelected(FrameworkElement element)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			return (bool)element.GetValue(IsSelectedProperty);
		}

		public static void SetIsSelected(FrameworkElement element, bool value)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			element.SetValue(IsSelectedProperty, value.ToBoxedBool());
		}

		#endregion

		#region public static attached DependencyProperty IsDisabledOnUi { get; set; }

		public static readonly DependencyProperty IsDisabledOnUiProperty = DependencyProperty.RegisterAttached("IsDisabledOnUi", typeof(bool), typeof(AdditionalProps), new PropertyMetadata(false));

		/// <summary>
		/// Restricted to ButtonBase like IgnoreLayoutTransform; it defaults to false and, with no
		/// change callback, does not alter the element's IsEnabled.
		/// </summary>
		public static bool GetIsDisabledOnUi(ButtonBase element)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			return (bool)element.GetValue(IsDisabledOnUiProperty);
		}

		public static void SetIsDisabledOnUi(ButtonBase element, bool value)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			element.SetValue(IsDisabledOnUiProperty, value.ToBoxedBool());
		}

		#endregion

		#region public static attached DependencyProperty HandleOnClick { get; set; }

		/// <summary>
		/// False by default and only stored: no click handler is attached here, so setting it has
		/// an effect only where something reads it.
		/// </summary>
		public static readonly DependencyProperty HandleOnClickProperty = DependencyProperty.RegisterAttached("HandleOnClick", typeof(bool), typeof(AdditionalProps), new PropertyMetadata(false));

		public static bool GetHandleOnClick(FrameworkElement element)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			return (bool)element.GetValue(HandleOnClickProperty);
		}

		public static void SetHandleOnClick(FrameworkElement element, bool value)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			element.SetValue(HandleOnClickProperty, value.ToBoxedBool());
		}

		#endregion

		#region public static attached DependencyProperty ContentTransform { get; set; }

		/// <summary>
		/// Created with an empty PropertyMetadata, so the default is null, and the getter's cast to
		/// Transform? yields null for an element that never set it.
		/// </summary>
		public static readonly DependencyProperty ContentTransformProperty = DependencyProperty.RegisterAttached("ContentTransform", typeof(Transform), typeof(AdditionalProps), new PropertyMetadata());

		public static Transform? GetContentTransform(FrameworkElement element)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			return (Transform?)element.GetValue(ContentTransformProperty);
		}

		public static void SetContentTransform(FrameworkElement element, Transform? value)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			element.SetValue(ContentTransformProperty, value);
		}

		#endregion

		#region public static attached DependencyProperty WrapTitle { get; set; }

		/// <summary>
		/// Defaults to false, so WrapTitle reads false until set to true.
		/// </summary>
		public static readonly DependencyProperty WrapTitleProperty = DependencyProperty.RegisterAttached("WrapTitle", typeof(bool), typeof(AdditionalProps), new PropertyMetadata(false));

		public static bool GetWrapTitle(FrameworkElement element)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			return (bool)element.GetValue(WrapTitleProperty);
		}

		public static void SetWrapTitle(FrameworkElement element, bool value)
		{
			if (element is null) throw new ArgumentNullException(nameof(element));
			element.SetValue(WrapTitleProperty, value.ToBoxedBool());
		}

		#endregion
	}
}
