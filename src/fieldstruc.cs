namespace ZALRERIX.GPS
{
	/// <summary>
	/// Field properties
	/// </summary>
	public struct fieldstruc
	{
		private string pname;		// name of field
		private string plegal;		// legal description
		private double parea;		// size of field in acre

		private double plat1;		// starting position for rotate 
		private double plon1;		// starting position for rotate 

		private short pownership;		// own fieldm belongs to a other person/company or we rent the field. In econom we need this to caclulate our profit


		/// <summary>
		/// Only name and area come from the caller. Legal starts empty, the rotate start at 0,0 and
		/// ownership at 1 (owned). default(fieldstruc) leaves name and legal null and ownership 0,
		/// which is neither owned nor leased.
		/// </summary>
		public fieldstruc(string name,double area)
		{
			pname=name;
			plegal="";
			parea=area;
			plat1=0;
			plon1=0;
			pownership=(short)1;		// own field
		}


		public string name
		{				
			get
			{
				return pname;
			}
			set
			{
				pname=value;
			}
		}

		public string legal
		{				
			get
			{
				return plegal;
			}
			set
			{
				plegal=value;
			}
		}


		/// <summary>
		/// Size of field in acre
		/// </summary>
		public double area
		{				
			get
			{
				return parea;
			}
			set
			{
				parea=value;
			}
		}

		/// <summary>
		/// starting posiition
		/// </summary>
		public double lat1
		{				
			get
			{
				return plat1;
			}
			set
			{
				plat1=value;
			}
		}
		/// <summary>
		/// starting posiition
		/// </summary>
		public double lon1
		{				
			get
			{
				return plon1;
			}
			set
			{
				plon1=value;
			}
		}

		/// <summary>
		/// 1--owned, own field, 2--leased. rented, yields have to be paid to other name
		/// </summary>
		public short ownership
		{				
			get
			{
				return pownership;
			}
			set
			{
				pownership=value;
			}
		}
	}
}
