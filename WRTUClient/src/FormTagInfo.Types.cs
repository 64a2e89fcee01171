using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WRTUClient.Properties;
using System.Management;
using System.Security.Cryptography;

using WRTUClient.Helpers;

namespace WRTUClient
{
	public partial class FormTagInfo : Form
	{
		/// <summary>
		/// Operation modes available for the FormTagInfo form.
		/// </summary>
		private enum OperationMode { Add, Edit, Duplicate };
	}

	#region Custom class for sensor address combobox.
	public class TagAddrItem
	{
		/// <summary>
		/// Private member variable declaration.
		/// </summary>
		private int _Addr;
		private string _Text;
		/// <summary>
		/// Parameterized Constructor for creating an object of the sensor address item.
		/// </summary>
		/// <param name="Addr">Sensor address in value.</param>
		/// <param name="Text">Sensor address in text</param>
		public TagAddrItem(int Addr, string Text)
		{
			_Addr = Addr;
			_Text = Text;
		}

		/// <summary>
		/// Overriding the ToString class to display sensor address on the UI.
		/// </summary>
		public override string ToString() { return _Text; }

		/// <summary>
		/// Public property for accessing the private variable for the address in value.
		/// </summary>
		public int Address { get { return _Addr; } }
		#endregion
	}
}
