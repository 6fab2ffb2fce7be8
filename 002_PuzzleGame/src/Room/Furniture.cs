/*
 * Turns saved room furniture records into flat Furniture objects and keeps them, with the room
 * grade and data version, as local room data. Update rebuilds the list and marks the data as used;
 * Clear resets it to empty and unused.
 */
using System;
using System.Collections.Generic;

namespace Room
{
	public class Furniture
	{
		public int	uniqueId;
		public int	furnitureId;
		public int	rot;
		public int	type;
		public int  index;
		public int  parentUniqueId;

		public Furniture()
		{

		}

		public Furniture(RoomFurnitureData rf)
		{
			uniqueId	= rf.UniqueID;
			furnitureId	= rf.FurnitureID;
			type		= (int)rf.Type;
			index		= rf.Index;
			rot			= rf.Rot;
			// Parent links are kept as the parent's UniqueID, with 0 meaning no parent.
			parentUniqueId = 0;

			if (rf.ParentFurniture != null) {
				parentUniqueId = rf.ParentFurniture.UniqueID;
			}
		}
	}

	public class LocalRoomData {
		public List<Room.Furniture> list;
		public bool use;
		public int grade;
		public int ver;
		public int appVer;

		public LocalRoomData( ) {
			Clear();
		}

		public LocalRoomData( UserRoomSave.UserRoomData urd ) {
			Update( urd );
		}

		void Clear( ) {
			list = new List<Room.Furniture>();
			use = false;
			ver = MenuRoom.DATA_VER;
			appVer = 0;
			grade = 0;
		}

		public void Update( UserRoomSave.UserRoomData ud ) {
			Update( ud.FurnitureList, ud.Grade );
		}

		public void Update( List<RoomFurnitureData> userUf, int in_grade ) {
			List<RoomFurnitureData> ufList = userUf;

			if (list == null) {
				list = new List<Room.Furniture>();
			}
			else {
				// Clearing the existing list stops repeated Update calls from piling up old
				// furniture.
				list.Clear();
			}
			
			for (int i=0; i<ufList.Count; i++) 
			{
				list.Add(new Room.Furniture(ufList[i]));
			}
			
			// 構成データのためにバージョン記録しておきましょ。
			ver = MenuRoom.DATA_VER;

			// 部屋のグレードもあわせて持っておこうか。
			grade = in_grade;

			use = true;
		}
	}
}
