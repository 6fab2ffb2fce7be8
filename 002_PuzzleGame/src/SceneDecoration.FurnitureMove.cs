/*
 * Moves a selected furniture piece across the room's floor or wall tiles by drag. It keeps a grid
 * of coloured tile markers under the piece, and it also runs the steps for leaving to the gacha
 * scene and coming back. On the floor, furnitureMove turns finger travel into whole tile steps,
 * which change selectInfo_.index and move a snapped helper object, while a second helper follows
 * the finger freely so a raycast can find the on-object slots of other furniture. On walls, the
 * touch itself is raycast. createMarkers is named createMasManage here: createMasManage builds the
 * marker grid, moveMasManage and repositionMasManage re-place and recolour it through updateColor,
 * and removeMasManage destroys it. createMoveManageObject and rayObjectInitialize must run before
 * floor dragging, since it reads normalPosObj_, rayObj_ and prevRayPos.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class SceneDecoration : ManageObject
{
  /// <summary>
  /// Runs once per frame while a piece is being dragged. It ends the drag (subPhase_ 9) when the
  /// object is gone or the touch has ended, and otherwise moves the piece, its markers and the
  /// cursor.
  /// </summary>
  private void furnitureMove()
  {
    if ((UnityEngine.Object) this.selectInfo_.gameObject == (UnityEngine.Object) null)
    {
      this.subPhase_ = 9;
      this.isFirstSelect_ = false;
      this.isTouching = false;
      return;
    }
    // When the touch is released, the final cell (index plus adjustIndex) is written back into the
    // furniture's own FurnitureObjectData so it keeps its placement.
    if (InputManager.Phase() == InputManager.ePhase.Ended || InputManager.Phase() == InputManager.ePhase.NoTouch)
    {
      this.subPhase_ = 9;
      this.isFirstSelect_ = false;
      this.isTouching = false;
      FurnitureObjectData furnitureObjectData = this.selectInfo_.gameObject.GetComponent<FurnitureObjectData>();
      if ((UnityEngine.Object) furnitureObjectData != (UnityEngine.Object) null)
        furnitureObjectData.Index = this.selectInfo_.index + this.selectInfo_.adjustIndex;
      return;
    }
    // The index from before this frame, which the wall branch compares against to tell whether the
    // markers need moving.
    int index = this.selectInfo_.index;
    if (this.selectInfo_.type == DecorationObjectData.DecoBase.BaseType.Floor)
    {
      // Screen.height / 16 is integer division before the cast, so a 1136-pixel-high screen gives
      // 71 * 9 = 639, not 639.0 from exact 9:16.
      float screenWidth = (float) (Screen.height / 16 * 9);
      float height = (float) Screen.height;
      // Ratio of the decoration root's scale to the background camera's orthographic size. It
      // converts reference-space drag into on-screen tile size, and the ray helper's movement back
      // again.
      float scale = this.getChildObject((int)eObject.DECORATION_MAIN).transform.localScale.x / this.getChildObject((int)eObject.CAMERA_BG).GetComponent<Camera>().orthographicSize;
      Vector2 one = DecorationObjectData.DecoBase.FR_ONE_SIZE;
      // One tile's size in screen pixels: FR_ONE_SIZE scaled by Screen.height / 1136 and then by
      // scale. A drag has to pass this before the piece moves a cell.
      Vector2 step = one / (1136f / (float) Screen.height) * scale;
      Vector3 moveOffset = Vector3.zero;
      // Each pass consumes the drag in whole tile steps by moving beginPos toward the finger, so a
      // fast swipe can move several cells in one frame. The loop stops when no branch fires, or
      // after 1000 passes. All branches in a pass test the same dragDelta, so a diagonal and a
      // straight branch can both fire in one pass.
      for (int index1 = 0; index1 < 1000; ++index1)
      {
        bool flag = false;
        // beginPos minus the current touch, so a positive x means the finger moved left and a
        // positive y means it moved down.
        Vector3 rawDelta = (Vector3) (this.beginPos - InputManager.Position());
        // The raw drag is mapped onto the 640x1136 reference space and back to screen pixels so
        // that it can be compared with step.
        Vector3 dragDelta = new Vector3(640f * (rawDelta.x / screenWidth), 1136f * (rawDelta.y / height)) * (height / 1136f);
        // Finger moved right and down by more than one step: one cell to index + 1, with the
        // snapped offset moving by +x, -y of one tile.
        if ((double) dragDelta.x < -(double) step.x && (double) dragDelta.y > (double) step.y)
        {
          this.beginPos = this.beginPos - new Vector2(-step.x, step.y);
          moveOffset += new Vector3(one.x, -one.y);
          ++this.selectInfo_.index;
          flag = true;
        }
        if ((double) dragDelta.x > (double) step.x && (double) dragDelta.y < -(double) step.y)
        {
          this.beginPos = this.beginPos - new Vector2(step.x, -step.y);
          moveOffset += new Vector3(-one.x, one.y);
          --this.selectInfo_.index;
          flag = true;
        }
        if ((double) dragDelta.x < -(double) step.x && (double) dragDelta.y < -(double) step.y)
        {
          this.beginPos = this.beginPos - new Vector2(-step.x, -step.y);
          moveOffset += new Vector3(one.x, one.y);
          // Finger moved right and up: the diagonal that moves a whole row, so index drops by
          // roomSizeX.
          this.selectInfo_.index -= this.decoBase_.roomSizeX;
          flag = true;
        }
        if ((double) dragDelta.x > (double) step.x && (double) dragDelta.y > (double) step.y)
        {
          this.beginPos = this.beginPos - new Vector2(step.x, step.y);
          moveOffset += new Vector3(-one.x, -one.y);
          this.selectInfo_.index += this.decoBase_.roomSizeX;
          flag = true;
        }
        // A purely horizontal move of two steps is the sum of two diagonals. With roomSizeX = 8,
        // dragging right takes index 20 to 20 - 7 = 13, which is the same as +1 then -8.
        if ((double) dragDelta.x < -(double) step.x * 2.0)
        {
          this.beginPos = this.beginPos - new Vector2(-step.x * 2f, 0.0f);
          moveOffset += new Vector3(one.x * 2f, 0.0f);
          this.selectInfo_.index -= this.decoBase_.roomSizeX - 1;
          flag = true;
        }
        if ((double) dragDelta.x > (double) step.x * 2.0)
        {
          this.beginPos = this.beginPos - new Vector2(step.x * 2f, 0.0f);
          moveOffset += new Vector3(-one.x * 2f, 0.0f);
          this.selectInfo_.index += this.decoBase_.roomSizeX - 1;
          flag = true;
        }
        // A vertical move of two steps combines the two upward (or downward) diagonals, so the
        // index changes by roomSizeX + 1. For example, 20 - 9 = 11 for an upward drag with
        // roomSizeX = 8.
        if ((double) dragDelta.y < -(double) step.y * 2.0)
        {
          this.beginPos = this.beginPos - new Vector2(0.0f, -step.y * 2f);
          moveOffset += new Vector3(0.0f, one.y * 2f);
          this.selectInfo_.index -= this.decoBase_.roomSizeX + 1;
          flag = true;
        }
        if ((double) dragDelta.y > (double) step.y * 2.0)
        {
          this.beginPos = this.beginPos - new Vector2(0.0f, step.y * 2f);
          moveOffset += new Vector3(0.0f, -one.y * 2f);
          this.selectInfo_.index += this.decoBase_.roomSizeX + 1;
          flag = true;
        }
        if (!flag)
          break;
      }
      // The ray helper follows the finger continuously rather than in tile steps. prevRayPos is
      // reset after each frame, so only this frame's movement is added.
      Vector3 rawRayDelta = new Vector3(InputManager.Position().x, InputManager.Position().y) - this.prevRayPos;
      Vector3 rayDelta = new Vector3(640f * (rawRayDelta.x / screenWidth), 1136f * (rawRayDelta.y / height));
      this.rayObj_.transform.localPosition = this.rayObj_.transform.localPosition + rayDelta / scale;
      this.prevRayPos = new Vector3(InputManager.Position().x, InputManager.Position().y);
      Vector3 targetPos = Vector3.zero;
      bool flag1 = false;
      // Returns null unless the piece can sit on a desktop, is on the floor and carries nothing
      // itself. In that case the loop is skipped and the piece stays on the floor grid.
      RaycastHit[] raycastHitArray = this.rayHitObj_Floor();
      if (raycastHitArray != null)
      {
        // Every hit named furniture_on_pos_col is taken in turn, so the last such hit in the array
        // decides the host furniture and slot.
        for (int index1 = 0; index1 < raycastHitArray.Length; ++index1)
        {
          if (raycastHitArray[index1].transform.name.Equals("furniture_on_pos_col"))
          {
            flag1 = true;
            targetPos = raycastHitArray[index1].transform.position;
            // The host's FurnitureObjectData is found by walking up from the hit collider. The
            // slot index comes from that host.
            this.onObjFoData_ = this.searchFurnitureObjectData(raycastHitArray[index1].transform);
            this.onObjIndex_ = this.onObjFoData_.getOnObjectCollisionIndex(raycastHitArray[index1].transform.gameObject);
          }
        }
      }
      // The snapped helper is moved by the whole-tile offset gathered above, even when the piece
      // is currently shown on a host's slot.
      this.normalPosObj_.transform.localPosition = this.normalPosObj_.transform.localPosition + moveOffset;
      // With no slot hit, the piece falls back to the snapped floor position and any previous host
      // is cleared, with -1 meaning no slot.
      if (!flag1)
      {
        targetPos = this.normalPosObj_.transform.position;
        this.onObjFoData_ = (FurnitureObjectData) null;
        this.onObjIndex_ = -1;
      }
      this.selectInfo_.gameObject.transform.position = targetPos;
      // flag1 decides whether updateColor checks cells against the host's slots or against the
      // room's floor list.
      this.moveMasManage(flag1);
    }
    else
    {
      // getWallPos can switch selectInfo_.type between the left and right wall, so the type is
      // saved first to detect that switch.
      DecorationObjectData.DecoBase.BaseType type = this.selectInfo_.type;
      this.selectInfo_.gameObject.transform.localPosition = this.getWallPos();
      // After a wall change, the marker sprites and pivots must be redone for the new wall before
      // they are recoloured and placed.
      if (type != this.selectInfo_.type)
      {
        this.resetMasSprite();
        this.repositionMasManage();
        this.moveMasManage();
      }
      else if (this.selectInfo_.index != index)
      {
        this.moveMasManage();
      }
    }
    // Runs on every non-ending frame, for both floor and walls.
    this.updateCursor();
  }

  /// <summary>
  /// Checks tr and then up to four ancestors, five transforms in all, and returns null if none of
  /// them has a FurnitureObjectData.
  /// </summary>
  private FurnitureObjectData searchFurnitureObjectData(Transform tr)
  {
    FurnitureObjectData furnitureObjectData = (FurnitureObjectData) null;
    for (int index = 0; index < 5; ++index)
    {
      furnitureObjectData = tr.GetComponent<FurnitureObjectData>();
      if ((UnityEngine.Object) furnitureObjectData != (UnityEngine.Object) null)
        break;
      tr = tr.parent;
    }
    return furnitureObjectData;
  }

  /// <summary>
  /// Prepares floor dragging for the current cell. normalPosObj_ starts one tile height below that
  /// cell's floor position, and rayObj_ starts 50 units above the piece.
  /// </summary>
  private void rayObjectInitialize()
  {
    Vector3 floorPos = this.decoBase_.getFloorPos(this.selectInfo_.index + this.selectInfo_.adjustIndex);
    floorPos.y -= DecorationObjectData.DecoBase.FR_ONE_SIZE.y;
    this.normalPosObj_.transform.localPosition = floorPos;
    this.rayObj_.transform.localPosition = this.selectInfo_.gameObject.transform.localPosition + new Vector3(0.0f, 50f);
    // Starting prevRayPos at the current touch makes the first furnitureMove frame add no movement
    // to the ray helper.
    this.prevRayPos = new Vector3(InputManager.Position().x, InputManager.Position().y);
    // The selected piece's own on-position objects are switched off for the whole drag.
    FurnitureObjectData component = this.selectInfo_.gameObject.GetComponent<FurnitureObjectData>();
    if ((UnityEngine.Object) component != (UnityEngine.Object) null)
      component.setActive_OnPosObject(false);
    // Clearing the host here means a drag starts with no slot chosen until a ray hit sets one.
    this.onObjFoData_ = (FurnitureObjectData) null;
    this.onObjIndex_ = -1;
  }

  /// <summary>
  /// Creates the two helper objects under the decoration root only once. Later calls reuse
  /// whichever of them already exists.
  /// </summary>
  private void createMoveManageObject()
  {
    if ((UnityEngine.Object) this.normalPosObj_ == (UnityEngine.Object) null)
    {
      this.normalPosObj_ = NGUITools.AddChild(this.getChildObject((int)eObject.DECORATION_MAIN));
      this.normalPosObj_.name = "decoration_normal_pos_object";
    }
    if (!((UnityEngine.Object) this.rayObj_ == (UnityEngine.Object) null))
      return;
    this.rayObj_ = NGUITools.AddChild(this.getChildObject((int)eObject.DECORATION_MAIN));
    this.rayObj_.name = "decoration_ray_object";
  }

  /// <summary>
  /// Raycasts the touch from the background camera. Hitting a wall collider switches the piece to
  /// that wall, re-rotates it with rotation 0 and refreshes its rotation data.
  /// </summary>
  private Vector3 getWallPos()
  {
    RaycastHit[] raycastHitArray = this.rayHitObj();
    int result;
    FurnitureObjectData component1 = this.selectInfo_.gameObject.GetComponent<FurnitureObjectData>();
    for (int index = 0; index < raycastHitArray.Length; ++index)
    {
      if (raycastHitArray[index].collider.name.Equals(this.LEFTWALL_COLLISION_NAME))
      {
        if (this.selectInfo_.type != DecorationObjectData.DecoBase.BaseType.LeftWall)
        {
          this.selectInfo_.type = DecorationObjectData.DecoBase.BaseType.LeftWall;
          DecorationData data = DecorationDataList.Instance.getDecorationData(this.selectInfo_.furnitureId);
          this.decoBase_.rotationSetting(this.selectInfo_.type, this.selectInfo_.gameObject, data, 0);
          if ((UnityEngine.Object) component1 != (UnityEngine.Object) null)
            component1.setRot(this.selectInfo_.type, this.selectInfo_.rotation);
        }
        // Wall tile parents are named after the wall base object followed by the tile number, so
        // the base name's length is cut off and the rest is parsed. If parsing fails, the index is
        // left as it was.
        if (int.TryParse(raycastHitArray[index].collider.transform.parent.name.Remove(0, this.getChildObject((int)eObject.LEFT_WALL_BASE).name.Length), out result))
          this.selectInfo_.index = result;
      }
      if (raycastHitArray[index].collider.name.Equals(this.RIGHTWALL_COLLISION_NAME))
      {
        if (this.selectInfo_.type != DecorationObjectData.DecoBase.BaseType.RightWall)
        {
          this.selectInfo_.type = DecorationObjectData.DecoBase.BaseType.RightWall;
          DecorationData data = DecorationDataList.Instance.getDecorationData(this.selectInfo_.furnitureId);
          this.decoBase_.rotationSetting(this.selectInfo_.type, this.selectInfo_.gameObject, data, 0);
          if ((UnityEngine.Object) component1 != (UnityEngine.Object) null)
            component1.setRot(this.selectInfo_.type, this.selectInfo_.rotation);
        }
        if (int.TryParse(raycastHitArray[index].collider.transform.parent.name.Remove(0, this.getChildObject((int)eObject.RIGHT_WALL_BASE).name.Length), out result))
          this.selectInfo_.index = result;
      }
    }
    // Later hits in the array override earlier ones. The returned local position is for index plus
    // adjustIndex on whatever wall is current.
    return this.getFurniturePos(this.selectInfo_.index + this.selectInfo_.adjustIndex);
  }

  public Vector3 getFurniturePos(int idx)
  {
    return this.getFurniturePos(idx, this.selectInfo_.furnitureId, this.selectInfo_.type);
  }

  /// <summary>
  /// Returns Vector3.zero when checkIndex rejects the index for that surface. Otherwise it returns
  /// the tile's local position, which on walls is shifted by furnitureAdjustPosition for that
  /// furniture (true for the left wall, false for the right).
  /// </summary>
  public Vector3 getFurniturePos(int idx, int id, DecorationObjectData.DecoBase.BaseType dbt)
  {
    if (!this.decoBase_.checkIndex(dbt, idx))
      return Vector3.zero;
    DecorationObjectData.DecoParts decoParts = (DecorationObjectData.DecoParts) null;
    DecorationData decorationData = DecorationDataList.Instance.getDecorationData(id);
    Vector3 zero = Vector3.zero;
    switch (dbt)
    {
      case DecorationObjectData.DecoBase.BaseType.Floor:
        decoParts = this.decoBase_.floorList[idx];
        zero = decoParts.gObj.transform.localPosition;
        break;
      case DecorationObjectData.DecoBase.BaseType.LeftWall:
        decoParts = this.decoBase_.leftWallList[idx];
        zero = decoParts.gObj.transform.localPosition + this.decoBase_.furnitureAdjustPosition(true, decorationData);
        break;
      case DecorationObjectData.DecoBase.BaseType.RightWall:
        decoParts = this.decoBase_.rightWallList[idx];
        zero = decoParts.gObj.transform.localPosition + this.decoBase_.furnitureAdjustPosition(false, decorationData);
        break;
    }
    return zero;
  }

  private RaycastHit[] rayHitObj()
  {
    Camera component = this.getChildObject((int)eObject.CAMERA_BG).GetComponent<Camera>();
    return InputManager.touchPosRayHits(component);
  }

  /// <summary>
  /// Casts from the background camera through rayObj_'s screen point, up to 1000 units, and returns
  /// every hit, not just the nearest.
  /// </summary>
  private RaycastHit[] rayHitObj_Floor()
  {
    DecorationData decorationData = DecorationDataList.Instance.getDecorationData(this.selectInfo_.furnitureId);
    if (decorationData.desktop > 0 && !this.selectInfo_.gameObject.GetComponent<FurnitureObjectData>().alreadyOnObject() && this.selectInfo_.type == DecorationObjectData.DecoBase.BaseType.Floor)
    {
      Camera component = this.getChildObject((int)eObject.CAMERA_BG).GetComponent<Camera>();
      Vector3 position = component.WorldToScreenPoint(this.rayObj_.transform.position);
      Ray ray = component.ScreenPointToRay(position);
      return Physics.RaycastAll(ray.origin, ray.direction, 1000f);
    }
    return (RaycastHit[]) null;
  }

  /// <summary>
  /// Does nothing for furnitureId 0. Otherwise it places the marker root on the current cell and
  /// builds one marker per tile of the footprint.
  /// </summary>
  private void createMasManage()
  {
    if (this.selectInfo_.furnitureId == 0)
      return;
    DecorationData decorationData1 = DecorationDataList.Instance.getDecorationData(this.selectInfo_.furnitureId);
    DecorationObjectData.DecoParts[] list = this.decoBase_.getList(this.selectInfo_.type);
    int index = this.selectInfo_.index + this.selectInfo_.adjustIndex;
    this.getChildObject((int)eObject.MAS_MANAGE).transform.localPosition = list[index].gObj.transform.localPosition;
    int length;
    int num;
    // Odd rotations swap the footprint's sides. A 2 x 3 item at rotation 1 becomes 3 rows of 2,
    // which is 6 markers.
    if (this.selectInfo_.rotation % 2 == 0)
    {
      length = decorationData1.size_x;
      num = decorationData1.size_y;
    }
    else
    {
      length = decorationData1.size_y;
      num = decorationData1.size_x;
    }
    this.masManageObj_ = new GameObject[length * num];
    int idx = 0;
    for (int index1 = 0; index1 < length; ++index1)
    {
      for (int index2 = 0; index2 < num; ++index2)
      {
        // Each marker is a copy of the MAS_MANAGE_PARTS template and is named with its running
        // index. That index, row * num + column, is the order updateColor walks.
        GameObject child = NGUITools.AddChild(this.getChildObject((int)eObject.MAS_MANAGE), this.getChildObject((int)eObject.MAS_MANAGE_PARTS));
        this.setMasSprite(child.GetComponent<UISprite>());
        child.transform.localPosition = this.masPos(idx, num);
        child.name = this.getChildObject((int)eObject.MAS_MANAGE_PARTS).name + "_" + idx.ToString();
        child.SetActive(true);
        this.masManageObj_[idx] = child;
        ++idx;
      }
    }
    this.getChildObject((int)eObject.MAS_MANAGE).SetActive(true);
  }

  /// <summary>
  /// Floor markers use a bottom pivot and wall markers a centre pivot. MakePixelPerfect then
  /// resizes each marker to its sprite.
  /// </summary>
  private void setMasSprite(UISprite uisp)
  {
    switch (this.selectInfo_.type)
    {
      case DecorationObjectData.DecoBase.BaseType.Floor:
        uisp.spriteName = "de_mas_f0000_0";
        uisp.pivot = UIWidget.Pivot.Bottom;
        break;
      case DecorationObjectData.DecoBase.BaseType.LeftWall:
        uisp.spriteName = "de_mas_l0000_0";
        uisp.pivot = UIWidget.Pivot.Center;
        break;
      case DecorationObjectData.DecoBase.BaseType.RightWall:
        uisp.spriteName = "de_mas_r0000_0";
        uisp.pivot = UIWidget.Pivot.Center;
        break;
    }
    uisp.MakePixelPerfect();
  }

  /// <summary>
  /// Used after a wall change so the existing markers take the other wall's sprite without being
  /// recreated.
  /// </summary>
  private void resetMasSprite()
  {
    for (int index = 0; index < this.masManageObj_.Length; ++index)
      this.setMasSprite(this.masManageObj_[index].GetComponent<UISprite>());
  }

  /// <summary>
  /// Splits idx into a column (idx % size) and a row (idx / size). On the floor each column steps
  /// by (-x, +y) of a tile and each row by (+x, +y), so with size 2, idx 3 sits at (0, 2 *
  /// FR_ONE_SIZE.y).
  /// </summary>
  private Vector3 masPos(int idx, int size)
  {
    Vector3 position = Vector3.zero;
    switch (this.selectInfo_.type)
    {
      case DecorationObjectData.DecoBase.BaseType.Floor:
        position = new Vector3(-DecorationObjectData.DecoBase.FR_ONE_SIZE.x * (float) (idx % size), DecorationObjectData.DecoBase.FR_ONE_SIZE.y * (float) (idx % size)) + new Vector3(DecorationObjectData.DecoBase.FR_ONE_SIZE.x, DecorationObjectData.DecoBase.FR_ONE_SIZE.y) * (float) (idx / size);
        break;
      case DecorationObjectData.DecoBase.BaseType.LeftWall:
        // On walls, the row moves right by one tile width and down by 32 per row. The column moves
        // up by one tile height.
        position = new Vector3(DecorationObjectData.DecoBase.LW_ONE_SIZE.x * (float) (idx / size), DecorationObjectData.DecoBase.LW_ONE_SIZE.y * (float) (idx % size) - 32f * (float) (idx / size));
        break;
      case DecorationObjectData.DecoBase.BaseType.RightWall:
        position = new Vector3(DecorationObjectData.DecoBase.RW_ONE_SIZE.x * (float) (idx / size), DecorationObjectData.DecoBase.RW_ONE_SIZE.y * (float) (idx % size) - 32f * (float) (idx / size));
        break;
    }
    return position;
  }

  /// <summary>
  /// Places each marker and colours it by the cell it lands on. It walks the footprint in the same
  /// row and column order as createMasManage, with different index strides for the room grid and
  /// for a host's slot grid.
  /// </summary>
  private void updateColor(bool onFurniture)
  {
    if (!onFurniture)
    {
      DecorationData decorationData = DecorationDataList.Instance.getDecorationData(this.selectInfo_.furnitureId);
      DecorationObjectData.DecoParts[] list = this.decoBase_.getList(this.selectInfo_.type);
      // Leaves the markers unchanged when the furniture data or the surface list is missing.
      if (decorationData == null || list == null)
        return;
      int index = this.selectInfo_.index + this.selectInfo_.adjustIndex;
      int length1;
      int length2;
      int num1;
      int num2;
      // On the floor, rows step by -roomSizeZ and columns by -1. On walls, they step by +roomSizeY
      // and +1. For example, floor base 20 with roomSizeZ 8 gives cell 11 for row 1, column 1.
      if (this.selectInfo_.type == DecorationObjectData.DecoBase.BaseType.Floor)
      {
        length1 = -this.decoBase_.roomSizeZ;
        length2 = -1;
      }
      else
      {
        length1 = this.decoBase_.roomSizeY;
        length2 = 1;
      }
      if (this.selectInfo_.rotation % 2 == 0)
      {
        num1 = decorationData.size_x;
        num2 = decorationData.size_y;
      }
      else
      {
        num1 = decorationData.size_y;
        num2 = decorationData.size_x;
      }
      int idx = 0;
      for (int index1 = 0; index1 < num1; ++index1)
      {
        for (int index2 = 0; index2 < num2; ++index2)
        {
          int num3 = index + length1 * index1 + length2 * index2;
          this.masManageObj_[idx].transform.localPosition = this.masPos(idx, num2);
          this.setColor(this.masManageObj_[idx].GetComponent<UISprite>(), list, num3);
          ++idx;
        }
      }
    }
    else
    {
      // The host is looked up through floorList at its stored Index, and its on_size_z sets the
      // slot row stride. If the host itself is on an odd rotation, on_size_x sets the stride
      // instead.
      DecorationData decorationData1 = DecorationDataList.Instance.getDecorationData(this.selectInfo_.furnitureId);
      DecorationData decorationData2 = this.decoBase_.floorList[this.onObjFoData_.Index].baseOnObj.DecoData;
      int onObjIndex = this.onObjIndex_;
      int length1 = -decorationData2.on_size_z;
      int length2 = -1;
      if (this.decoBase_.floorList[this.onObjFoData_.Index].baseOnObj.rot % 2 == 1)
        length1 = -decorationData2.on_size_x;
      int num1;
      int num2;
      if (this.selectInfo_.rotation % 2 == 0)
      {
        num1 = decorationData1.size_x;
        num2 = decorationData1.size_y;
      }
      else
      {
        num1 = decorationData1.size_y;
        num2 = decorationData1.size_x;
      }
      int idx = 0;
      for (int index1 = 0; index1 < num1; ++index1)
      {
        for (int index2 = 0; index2 < num2; ++index2)
        {
          int num3 = onObjIndex + length1 * index1 + length2 * index2;
          this.masManageObj_[idx].transform.localPosition = this.masPos(idx, num2);
          this.setColor(this.masManageObj_[idx].GetComponent<UISprite>(), this.onObjFoData_.OnObjectDataList, num3);
          ++idx;
        }
      }
    }
  }

  /// <summary>
  /// A marker counts as blocked unless its computed cell is inside the list and lies within 0.005
  /// of the marker's world position. So an index that wrapped into another row is shown as blocked
  /// too.
  /// </summary>
  private void setColor(UISprite uisp, DecorationObjectData.DecoParts[] dpList, int idx)
  {
    bool flag = true;
    if (idx >= 0 && idx < dpList.Length)
    {
      if ((double) Vector3.Distance(dpList[idx].gObj.transform.position, uisp.transform.position) < 0.00499999988824129)
        flag = (this.selectInfo_.isFloorAcce ? dpList[idx].AcceObj : dpList[idx].baseOnObj) != null;
    }
    this.setColor(uisp, flag, false);
  }

  /// <summary>
  /// Same test as the floor version but against a host's slots: the slot's collision object must
  /// coincide with the marker, and then the slot's isSet decides.
  /// </summary>
  private void setColor(UISprite uisp, FurnitureObjectData.cOnObjctData[] onDataList, int idx)
  {
    bool flag = true;
    if (idx >= 0 && idx < onDataList.Length)
    {
      if ((double) Vector3.Distance(onDataList[idx].collision.transform.position, uisp.transform.position) < 0.00499999988824129)
        flag = onDataList[idx].isSet;
    }
    this.setColor(uisp, flag, true);
  }

  /// <summary>
  /// Blocked markers are red, free host slots blue, and free room cells orange, all at 0.6 alpha.
  /// </summary>
  private void setColor(UISprite uisp, bool already, bool onObj)
  {
    if (already)
      uisp.color = new Color(1f, 0.0f, 0.0f, 0.6f);
    else if (onObj)
      uisp.color = new Color(0.0f, 0.0f, 1f, 0.6f);
    else
      uisp.color = new Color(1f, 0.6f, 0.0f, 0.6f);
  }

  /// <summary>
  /// Used after a wall change. On the floor it re-runs the slot raycast and, on a hit, stores the
  /// host and slot in both the current and st fields. A miss leaves the earlier host values
  /// untouched.
  /// </summary>
  private void repositionMasManage()
  {
    bool already = false;
    if (this.selectInfo_.type == DecorationObjectData.DecoBase.BaseType.Floor)
    {
      RaycastHit[] raycastHitArray = this.rayHitObj_Floor();
      if (raycastHitArray != null)
      {
        for (int index = 0; index < raycastHitArray.Length; ++index)
        {
          if (raycastHitArray[index].transform.name.Equals("furniture_on_pos_col"))
          {
            already = true;
            this.onObjFoData_ = this.searchFurnitureObjectData(raycastHitArray[index].transform);
            this.onObjIndex_ = this.onObjFoData_.getOnObjectCollisionIndex(raycastHitArray[index].transform.gameObject);
            this.stOnObjFoData_ = this.onObjFoData_;
            this.stOnObjIndex_ = this.onObjIndex_;
          }
        }
      }
    }
    this.updateColor(already);
  }

  /// <summary>
  /// On the floor the marker root follows the piece, which may be sitting on a host's slot. On
  /// walls it snaps to the current cell's tile.
  /// </summary>
  private void moveMasManage(bool onPosHit = false)
  {
    DecorationObjectData.DecoParts[] list = this.decoBase_.getList(this.selectInfo_.type);
    switch (this.selectInfo_.type)
    {
      case DecorationObjectData.DecoBase.BaseType.Floor:
        this.getChildObject((int)eObject.MAS_MANAGE).transform.localPosition = this.selectInfo_.gameObject.transform.localPosition;
        break;
      case DecorationObjectData.DecoBase.BaseType.LeftWall:
      case DecorationObjectData.DecoBase.BaseType.RightWall:
        this.getChildObject((int)eObject.MAS_MANAGE).transform.localPosition = list[this.selectInfo_.index + this.selectInfo_.adjustIndex].gObj.transform.localPosition;
        break;
    }
    this.updateColor(onPosHit);
  }

  /// <summary>
  /// Destroys the markers immediately but leaves masManageObj_ holding the destroyed entries until
  /// createMasManage replaces it.
  /// </summary>
  private void removeMasManage()
  {
    for (int index = 0; index < this.masManageObj_.Length; ++index)
      UnityEngine.Object.DestroyImmediate((UnityEngine.Object) this.masManageObj_[index]);
  }

  /// <summary>
  /// Ties the icon for a placed door, bookshelf, PC, TV or kids item to that object so the icon
  /// follows it. A bookshelf also carries the continue icon, and other categories change nothing.
  /// </summary>
  private void setWindowIconFurnitureObject(DecorationData.eCategory cat, GameObject obj)
  {
    switch (cat)
    {
      case DecorationData.eCategory.Door:
        this.windowIconList_[0].setPositionObject(obj);
        break;
      case DecorationData.eCategory.BookShelf:
        this.windowIconList_[1].setPositionObject(obj);
        this.ContinueIcon_HW_.setPositionObject(obj);
        break;
      case DecorationData.eCategory.PC:
        this.windowIconList_[7].setPositionObject(obj);
        break;
      case DecorationData.eCategory.TV:
        this.windowIconList_[3].setPositionObject(obj);
        break;
      case DecorationData.eCategory.Kids:
        this.windowIconList_[8].setPositionObject(obj);
        break;
    }
  }

  /// <summary>
  /// Each call handles one step of leaving for the gacha scene and returning, and sets subPhase_
  /// for the next call. Wait steps just break until their condition holds.
  /// </summary>
  private void gachaProc()
  {
    switch ((SceneDecoration.eGachaPhase) this.subPhase_)
    {
      // Waits until the scene manager allows a change, then removes any open child manage object
      // before starting the Gacha scene.
      case SceneDecoration.eGachaPhase.Init:
        if (!SystemRoot.SceneManagerScript.IsChangeSceneOK())
          break;
        if (this.mngObj_ != null)
        {
          this.mngObj_.RemoveManage();
          this.mngObj_ = (ManageObject) null;
        }
        this.sceneChange(define.eScenes.Gacha, true);
        this.getChildObject((int)eObject.SCALE_BUTTON_PARENT).SetActive(false);
        this.subPhase_ = 1;
        break;
      // Once the fade has finished, the decoration scene's roots, menus and both cameras are
      // switched off while the gacha scene runs.
      case SceneDecoration.eGachaPhase.SceneChangeWait:
        if (SystemRoot.SceneManagerScript.isFade())
          break;
        this.KillEventMainUI();
        this.SetCharaRootActive(false);
        this.getChildObject((int)eObject.DECORATION_MAIN).SetActive(false);
        this.getChildObject((int)eObject.DECORATION_COL).SetActive(false);
        this.getChildObject((int)eObject.BG).SetActive(false);
        this.getChildObject((int)eObject.DECORATION_HOME_MENU).SetActive(false);
        this.getChildObject((int)eObject.DECO_HOME_MENU_COL_PARENT).SetActive(false);
        this.getChildObject((int)eObject.CAMERA).GetComponent<Camera>().enabled = false;
        this.getChildObject((int)eObject.CAMERA_BG).GetComponent<Camera>().enabled = false;
        this.setEnableHomeWindowIcon(false);
        this.buttonId_ = SceneDecoration.eButtonIdHome.None;
        this.subPhase_ = 2;
        break;
      // Polls the current scene each call. Returning to PickelManage hands control to the Pickel
      // phase, and any other scene starts asset reloading.
      case SceneDecoration.eGachaPhase.Loop:
        define.eScenes current = (define.eScenes) (int) this.sendMessage((object) SceneManager.eSendMessage.GetCurrent, (object[]) null);
        if (current == define.eScenes.Gacha)
          break;
        if (current == define.eScenes.PickelManage)
        {
          this.phase_ = SceneDecoration.ePhase.Pickel;
          this.subPhase_ = 2;
          break;
        }
        this.subPhase_ = 3;
        break;
      // When initDecorationAsset returns true, the next step waits for the tips screen before
      // toolInit and the morning BGM. Otherwise toolInit runs at once and no BGM is started here.
      case SceneDecoration.eGachaPhase.AssetInit:
        if (this.initDecorationAsset())
        {
          this.subPhase_ = 4;
          break;
        }
        this.toolInit();
        this.subPhase_ = 5;
        break;
      case SceneDecoration.eGachaPhase.AssetWait:
        if (!SystemRoot.TipsScript.IsEnd)
          break;
        this.toolInit();
        SystemRoot.SoundManagerScript.BgmPlay(SoundManager.eBgm.HOME_MORNING);
        this.subPhase_ = 5;
        break;
      // The two network steps each issue one request and then poll NetworkConnect_END before
      // moving on.
      case SceneDecoration.eGachaPhase.NetInfoInit:
        SystemRoot.Network_Ctrl_.InfoNewCount();
        this.subPhase_ = 6;
        break;
      case SceneDecoration.eGachaPhase.NetInfoWait:
        if (!SystemRoot.Network_Ctrl_.NetworkConnect_END())
          break;
        this.subPhase_ = 7;
        break;
      case SceneDecoration.eGachaPhase.NetHomeStatusAllInit:
        SystemRoot.Network_Ctrl_.HomeStatusAll();
        this.subPhase_ = 8;
        break;
      // After the home status reply, badge counts are refreshed, the main phase resumes and the
      // world select view is hidden.
      case SceneDecoration.eGachaPhase.NetHomeStatusAllWait:
        if (!SystemRoot.Network_Ctrl_.NetworkConnect_END())
          break;
        this.GetHomeBadgeNum();
        this.phase_ = SceneDecoration.ePhase.Main;
        this.subPhase_ = 3;
        this.getChildObject((int)eObject.WORLD_SELECT).SetActive(false);
        break;
      case SceneDecoration.eGachaPhase.End:
        break;
    }
  }

}
