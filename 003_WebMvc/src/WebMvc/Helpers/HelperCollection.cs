/*
 * An extension method turns any sequence into a list of MVC SelectListItem, with caller-supplied
 * functions choosing each item's text and value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WebMvc.Helpers
{
	public static class HelperCollection
	{
		public static List<System.Web.Mvc.SelectListItem> ToSelectListItem<T>(this IEnumerable<T> enumerable, Func<T, string> getText, Func<T, string> getValue)
		{
			// ToList runs the projection once, right away.
			return enumerable.Select(
				x => new System.Web.Mvc.SelectListItem
				{
					Text = getText(x),
					Value = getValue(x)
				}).ToList();
		}
	}
}
