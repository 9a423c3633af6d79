/*
 * Carries only a Guid and a Name to list views, without the Deleted flag.
 */
using System;

namespace WebMvc.Models
{
	public class ObjetoViewModel
	{
		public Guid Guid { get; set; }
		public string Name { get; set; }
	}
}
