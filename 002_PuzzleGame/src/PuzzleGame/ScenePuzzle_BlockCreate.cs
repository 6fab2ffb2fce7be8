/*
 * Builds and maintains the block field and its surroundings for ScenePuzzle. CreateStage runs once
 * at scene start. It has CreateBlockPattern turn StageParam_.BlockList entries into positioned
 * block objects in BlockList_, then tiles and trims the scrolling background, places treasures,
 * fossils, characters, tweens, period lines and labels, and parks the zoom camera. During play
 * CreateStageContinue grows the field by calling CreateBlockPattern again and removes passed
 * blocks through DestroyBlock, which nulls slots so BlockList_ indices stay aligned with
 * StageParam_.BlockList. The deletion cursor BlockDelete_, the CrateStock_ counter and the
 * HiddenBoxIdx_ reservations are shared across these paths.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace PuzzleGame
{
    //-------------------------------------------------------------
    public partial class ScenePuzzle : ManageObject
    {
        /// <summary>
        /// カメラのズームアップ
        /// </summary>
        private bool ZoomUp( GameObject targetObj )
        {
            // Each call moves one frame's step, so the caller keeps calling until false is
            // returned. Shrinking at 0.6 per second, a size of 1.0 reaches the 0.4 floor after
            // about one second of calls.
            if( ZoomCamera_.orthographicSize > 0.4f ){
                Vector3 pos                     = Vector3.zero;
                // Puzzle scenes use T_CharaTopOffsetY; every other scene uses a fixed 399 instead.
                // This is the same target formula CreateStage uses to place the camera initially.
                float offsetY                   = ( CurrentScene_ == define.eScenes.Puzzle ) ? T_CharaTopOffsetY : 399f;
                pos.x                           = targetObj.transform.localPosition.x - T_CharaTopOffsetX;
                pos.y                           = targetObj.transform.localPosition.y
                                                    + ( getChildObject( (int)eObject.SCROLL_VIEW ).transform.localPosition.y + offsetY );
                Vector3 camPos                  = ZoomCamera_.transform.localPosition;
                // The camera moves by the target offset scaled by deltaTime, not to the target
                // itself, so it drifts toward the character over several frames.
                camPos.x                        += pos.x * Time.deltaTime;
                camPos.y                        += pos.y * Time.deltaTime;
                ZoomCamera_.transform.localPosition = camPos;
                ZoomCamera_.orthographicSize    -= Time.deltaTime * 0.6f;
                // Clipping on the scroll view panel is switched off while zooming so the panel
                // does not cut off content the smaller camera view now shows.
                getChildObject( (int)eObject.SCROLL_VIEW ).GetComponent<UIPanel>().clipping = UIDrawCall.Clipping.None;
            }
            // The result is re-evaluated after this frame's shrink, so the call that crosses 0.4
            // already returns false.
            return ZoomCamera_.orthographicSize > 0.4f;
        }

        /// <summary>
        /// シーンスタート時のブロック作成
        /// </summary>
        private void CreateStage()
        {
            // The "base" child of the normal block template supplies the sprite whose width
            // becomes BlockSize_. It is passed again to AddStageEndBlock below.
            GameObject baseBlockObject = ( normalBlockOrg_.transform.Find( "base" ) ).gameObject;
            CreateBlockPattern( baseBlockObject );

            // 指定期間の残りブロック数
            CurrentLengthLabel_             = getChildObject( (int)eObject.CURRENT_LENGTH ).GetComponent<UILabel>();
            // Shows CurrentLength_ as it stands before the rest of setup runs.
            CurrentLengthLabel_.text        = ( CurrentLength_ ).ToString();

            // 自動スクロール背景
            // 背景はゴールまで用意
            float totalBlock                = AddStageEndBlock( baseBlockObject );
            // A fresh root under the scroll view holds every background tile, so the tiles scroll
            // with the blocks.
            GameObject BgTopRoot            = new GameObject( "StageBgTop" );
            BgTopRoot.transform.parent          = getChildObject( (int)eObject.SCROLL_VIEW ).transform;
            BgTopRoot.transform.localPosition   = Vector3.zero;
            BgTopRoot.transform.localScale      = Vector3.one;
            GameObject bgObj                = StageBg_;
            float posX                      = bgObj.transform.localPosition.x;
            float posY                      = bgObj.transform.localPosition.y;
            float height                    = bgObj.GetComponent<UITexture>().localSize.y;
            // Tiles go downward from the template position until the next position passes below
            // totalBlock. With posY 0, height 1000 and totalBlock -2500, tiles land at 0, -1000
            // and -2000; posY then becomes -3000 and the loop stops. At least one tile is always
            // created.
            while( true )
            {
                GameObject obj              = GameObject.Instantiate( bgObj ) as GameObject;
                obj.transform.parent            = BgTopRoot.transform;
                obj.transform.localScale        = Vector3.one;
                obj.transform.localPosition     = new Vector3( posX, posY );
                obj.SetActive( true );

                BgList_.Add( obj );

                posY -= height;
                if( totalBlock > posY ){ break; }
            }

            // The template only serves as a source for Instantiate, so it is hidden once the tiles
            // and the later top clone are copied from it.
            bgObj.SetActive( false );
            // lastBgPosY is the lower edge of the last tile, one height below its position.
            // bottomPosY is the lowest block row. With integer counts, 100 blocks in 5 columns
            // give (105/5 - 1) = 20, so the bottom is at -20 * BlockSize_.
            float lastBgPosY            = BgList_[ BgList_.Count - 1 ].transform.localPosition.y - height;
            float bottomPosY            = -1f * ( ( ( StageParam_.BlockAllNum + BlockColumn_ ) / BlockColumn_ - 1 ) * BlockSize_ );
            // lastBgAmariY is how far the last tile reaches past the block bottom. In the example
            // above, lastBgPosY -3000 against a bottom of -2600 gives 400 to trim.
            float lastBgAmariY          = bottomPosY - lastBgPosY;
            LastBgTexture_              = BgList_[ BgList_.Count - 1 ].GetComponent<UITexture>();
            LastBgTexture_.type         = UIBasicSprite.Type.Simple;
            LastBgTexture_.keepAspectRatio  = UIWidget.AspectRatioSource.Free;

            float olgBgSize             = LastBgTexture_.localSize.y;
            // The height is reduced by the overhang. A 1000 tile with 400 overhang becomes 600.
            // The Simple type and free aspect ratio set just above let SetDimensions change only
            // the height.
            float newBgSize             = LastBgTexture_.localSize.y - lastBgAmariY;

            // リサイズ
            LastBgTexture_.SetDimensions( (int)( LastBgTexture_.localSize.x ) , (int)newBgSize );

            // あまり分の位置調整
            BgList_[ BgList_.Count - 1 ].transform.localPosition = new Vector3(
                BgList_[ BgList_.Count - 1 ].transform.localPosition.x,
                BgList_[ BgList_.Count - 1 ].transform.localPosition.y + lastBgAmariY / 2
            );

            // テクスチャのリサイズ
            float u     = 0f;
            // The UV rect is cut to match so the image is cropped, not squashed. With 600 of 1000,
            // v = 0.4 and h = 0.6, which samples the upper 60% of the texture (UV y runs upward).
            float v     = 1 - ( newBgSize / olgBgSize );
            float w     = 1f;
            float h     = newBgSize / olgBgSize;
            LastBgTexture_.uvRect = new Rect( u, v, w, h );

            // One more tile goes a full height above the first one, covering the area above the
            // stage top. It is appended at the end of BgList_, so the trimmed tile is reached
            // through LastBgTexture_, not through BgList_'s last entry.
            GameObject clone            = GameObject.Instantiate( bgObj ) as GameObject;
            clone.transform.parent          = BgTopRoot.transform;
            clone.transform.localScale      = Vector3.one;
            Vector3 newPos                  = BgList_[ 0 ].transform.localPosition;
            newPos.y                        += height;
            clone.transform.localPosition   = newPos;
            clone.SetActive( true );
            BgList_.Add( clone );

            ScrollBar_                          = getChildObject( (int)eObject.SCROLL_BAR ).GetComponent<UIScrollBar>();
            // ResetPosition is called after all tiles exist so the scroll view measures the full
            // background.
            getChildObject( (int)eObject.SCROLL_VIEW ).GetComponent<UIScrollView>().ResetPosition();

            // スクロールバーが細かいと当たり判定が怪しいので大きさを合わせておく
            float totalBgSize   = 0f;
            // Sums the heights of all tiles, including the trimmed one and the top clone. Four
            // 1000 tiles with one trimmed to 600 give 3600.
            for( int i = 0; i < BgList_.Count; i++ )
            {
                totalBgSize += BgList_[ i ].GetComponent<UITexture>().localSize.y;
            }
            // The scroll bar thumb is sized to one tile over the whole length. In the example,
            // 1000 / 3600 ≈ 0.28.
            ScrollBar_.value    = height / totalBgSize;

            // ブロックを削る底を初期化
            TouchBlockBottom_ = 0f;

            // 開始地点のフラグ
            SetDigFlag( StartIdx_, -1, false );

            // 花火を置いてるブロックをランダムに変更
            ChangeTresuerFromFirework();

            // 宝箱を埋める
            CreateHiddenBox();

            // とみリーの居る台車を乗る場所に配置
            CreateTruck();

            // 化石ブロックを作る
            CreateFossil();

            // ゴール
            CreateGoal();

            // その他配置
            Vector3 pos                     = BlockList_[ StartIdx_ ].transform.localPosition;
            // StartIdx_ is set by the Start case in CreateBlockPattern, so this layout depends on
            // CreateStage having called that first. The door and characters sit at fixed vertical
            // offsets from the start block.
            getChildObject( (int)eObject.START_DOOR ).transform.localPosition    = pos;    // トロッコ
            pos.y                           += Tom_Yoffset;
            getChildObject( (int)eObject.TOM ).transform.localPosition     = pos;    // トム
            pos                             = BlockList_[ StartIdx_ ].transform.localPosition;
            pos.y                           += -6f;
            getChildObject( (int)eObject.JERRY_S ).transform.localPosition     = pos;    // ジェリー（検出用）
            pos                             = BlockList_[ StartIdx_ ].transform.localPosition;
            pos.y                           += JerryL_Yoffset;
            getChildObject( (int)eObject.JERRY_L ).transform.localPosition     = pos;    // ジェリー

            // Only one Jerry object is shown per scene: the small one in Puzzle scenes, the large
            // one elsewhere.
            if( CurrentScene_ == define.eScenes.Puzzle ){
                getChildObject( (int)eObject.JERRY_L ).SetActive( false );
            }
            else{
                getChildObject( (int)eObject.JERRY_S ).SetActive( false );
            }

            // from and to both start at the current position, so the tween does nothing until they
            // are changed. TomMoveEnd is called when it finishes.
            TomMoveTween_                   = getChildObject( (int)eObject.TOM ).AddComponent<TweenPosition>();
            TomMoveTween_.from              = getChildObject( (int)eObject.TOM ).transform.localPosition;
            TomMoveTween_.to                = getChildObject( (int)eObject.TOM ).transform.localPosition;
            EventDelegate.Add( TomMoveTween_.onFinished, TomMoveEnd );

            // The Jerry tween is attached to a raw child index, 7 in Puzzle and 8 otherwise,
            // rather than an eObject name. JerryMoveEnd is called when it finishes.
            int moveTargetNo                = -1;
            if( CurrentScene_ == define.eScenes.Puzzle ){
                moveTargetNo                = 7;
            }
            else{
                moveTargetNo                = 8;
            }
            JerryMoveTween_                 = getChildObject( moveTargetNo ).AddComponent<TweenPosition>();
            JerryMoveTween_.from            = getChildObject( moveTargetNo ).transform.localPosition;
            JerryMoveTween_.to              = getChildObject( moveTargetNo ).transform.localPosition;
            EventDelegate.Add( JerryMoveTween_.onFinished, JerryMoveEnd );

            // キャラクターテクスチャを選択
            AnimChange( "t000" );                     // トム初期化
            // The animation key depends on the scene, matching which Jerry object was left active
            // above.
            if( CurrentScene_ == define.eScenes.Puzzle ){
                AnimChange( "j000" );                 // ジェリー初期化
            }
            else{
                AnimChange( "js000" );                // ジェリー初期化
            }

            // depthの設定
            getChildObject( (int)eObject.TOM_LIGHT ).GetComponent<UISprite>().depth     = 2;

            // All four layer roots get the same offset, with negative X and positive Y. Anything
            // placed in them that must line up with the scroll view, such as the period lines
            // below, has to add the X offset back.
            if( CurrentScene_ == define.eScenes.Puzzle ){
                getChildObject(  (int)eObject.BLOCK_TOP ).transform.localPosition        = new Vector3( -T_CharaTopOffsetX, T_CharaTopOffsetY, 0f );
                getChildObject( (int)eObject.BLOCK_RESERVE_ROOT ).transform.localPosition       = new Vector3( -T_CharaTopOffsetX, T_CharaTopOffsetY, 0f );
                getChildObject(  (int)eObject.CHARA_TOP ).transform.localPosition        = new Vector3( -T_CharaTopOffsetX, T_CharaTopOffsetY, 0f );
                getChildObject( (int)eObject.GIMMICK_TOP ).transform.localPosition       = new Vector3( -T_CharaTopOffsetX, T_CharaTopOffsetY, 0f );
            }
            else{
                getChildObject(  (int)eObject.BLOCK_TOP ).transform.localPosition        = new Vector3( -J_CharaTopOffsetX, J_CharaTopOffsetY, 0f );
                getChildObject( (int)eObject.BLOCK_RESERVE_ROOT ).transform.localPosition       = new Vector3( -J_CharaTopOffsetX, J_CharaTopOffsetY, 0f );
                getChildObject(  (int)eObject.CHARA_TOP ).transform.localPosition        = new Vector3( -J_CharaTopOffsetX, J_CharaTopOffsetY, 0f );
                getChildObject( (int)eObject.GIMMICK_TOP ).transform.localPosition       = new Vector3( -J_CharaTopOffsetX, J_CharaTopOffsetY, 0f );
            }

            // キャラクターオブジェクトの調整
            GameObject objGetItem           = getChildObject( (int)eObject.DIG_FRAME );
            // The dig frame is hidden, moved under TOM so it follows the character, and raised 0.7
            // of a block height above TOM's origin.
            objGetItem.SetActive( false );
            objGetItem.transform.parent         = getChildObject( (int)eObject.TOM ).transform;  // トム
            objGetItem.transform.localPosition  = new Vector3( 0f, BlockSize_ * 0.7f, 0f );    // ブロックの半かけになるくらいの場所
            objGetItem.GetComponent<UISprite>().depth   = 33;

            // ピッケルの残量
            DigCountLabelChara_             = getChildObject( (int)eObject.DIG_COUNT_CHARA ).GetComponent<UILabel>();
            DigCountLabelChara_.text        = DigCount_.ToString();

            //-------------------------------------------------------------
            // PeriodLineの作成
            if( CurrentScene_ == define.eScenes.Puzzle && UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids ){
                // Period lines exist only in Puzzle scenes outside the Kids world, so in other
                // cases PeriodLine_ stays as it was before CreateStage.
                GameObject orgLineObj           = getChildObject( (int)eObject.STAGE_LINE );
                GameObject orgSignboad          = getChildObject( (int)eObject.STAGE_LINE_SIGN );
                int pNum                        = 1;
                // pNum only advances on a match. Each period therefore gets at most one line, at
                // its first reserved block, and periods are matched in ascending order starting
                // from 1.
                for( int i = 0; i < StageParam_.BlockReserve.Count; i ++ )
                {
                    if( StageParam_.BlockReserve[ i ].period == pNum ){
                        GameObject lineObject           = GameObject.Instantiate( orgLineObj ) as GameObject;
                        lineObject.transform.parent         = getChildObject( (int)eObject.BLOCK_TOP ).transform;
                        // i / BlockColumn_ is integer division giving the row. With 5 columns and
                        // i = 250, the row is 50, so the line sits at y = -50 * BlockSize_ +
                        // BlockSize_ / 2, half a block above that row's position.
                        posY                                = i / BlockColumn_;
                        pos                                 = Vector3.zero;
                        pos.y                               = -( posY * BlockSize_ );
                        // Adding T_CharaTopOffsetX cancels the negative X offset of the BLOCK_TOP
                        // parent, so the line starts at the scroll view's x = 0.
                        pos.x                               += T_CharaTopOffsetX;
                        pos.y                               += BlockSize_ / 2;
                        lineObject.transform.localPosition  = pos;
                        lineObject.transform.localScale     = Vector3.one;
                        lineObject.SetActive( true );
                        PeriodLine_.Add( new PeriodLine( lineObject, i / BlockColumn_ ) );

                        // 残り10ブロック時と5ブロック時に看板を出す
                        // 「あと10ブロック」
                        SignBoard_.Add( new PeriodSignboad( orgSignboad, ( i - ( BlockColumn_ * 10 ) ) / BlockColumn_, PeriodSignboad.eType.LittleMore ) );
                        // 「また次の採掘場へ」
                        SignBoard_.Add( new PeriodSignboad( orgSignboad, ( i - ( BlockColumn_ * 5 ) ) / BlockColumn_, PeriodSignboad.eType.JustBefore ) );
                        // The two signboards for this line sit 10 and 5 rows above it. For i = 250
                        // with 5 columns, that is rows 40 and 45.
                        pNum ++;
                    }
                }
            }
            else if( CurrentScene_ == define.eScenes.BonusStage ){
                // BonusStage only: the mini countdown is hidden and placed 36 units right of the
                // main countdown. Its tweens are rewound and disabled so they stay idle until the
                // countdown starts.
                GameObject bObj                 = getChildObject( (int)eObject.END_COUNTDOWN_MINI );
                bObj.SetActive( false );
                Vector3 stPos                   = getChildObject( (int)eObject.END_COUNTDOWN ).transform.localPosition;
                stPos.x                         += 36f;
                bObj.transform.localPosition    = stPos;

                TweenScale tweenScale           = bObj.transform.Find( "end_countdown_mini10_set" ).GetComponent<TweenScale>();
                TweenAlpha tweenAlpha           = bObj.transform.Find( "end_countdown_mini10_set" ).GetComponent<TweenAlpha>();
                tweenScale.ResetToBeginning();
                tweenScale.enabled              = false;
                tweenAlpha.ResetToBeginning();
                tweenAlpha.enabled              = false;

                tweenScale                      = bObj.transform.Find( "end_countdown_mini01_set" ).GetComponent<TweenScale>();
                tweenAlpha                      = bObj.transform.Find( "end_countdown_mini01_set" ).GetComponent<TweenAlpha>();
                tweenScale.ResetToBeginning();
                tweenScale.enabled              = false;
                tweenAlpha.ResetToBeginning();
                tweenAlpha.enabled              = false;

                UISprite sp = bObj.transform.Find( "end_countdown_mini10_set" ).GetComponent<UISprite>();
                // The cast applies before the division, so a timer of 45.7 gives 45:
                // "pz_pl_count_04" for the tens digit and "pz_pl_count_05" for the ones digit
                // below.
                sp.spriteName                   = "pz_pl_count_" + ( (int)JerryStageTimer_ / 10 ).ToString( "00" );
                sp.alpha                        = 1f;

                sp = bObj.transform.Find( "end_countdown_mini01_set" ).GetComponent<UISprite>();
                sp.spriteName                   = "pz_pl_count_" + ( (int)JerryStageTimer_ % 10 ).ToString( "00" );
                sp.alpha                        = 1f;

            }

            // 指定期間の残りブロック数
            NextPeriodLengthLabel_          = getChildObject( (int)eObject.NEXTPERIOD_LENGTH ).GetComponent<UILabel>();
            // When period lines exist, the label counts toward the first line and
            // SetDepthUI(false) is used. Otherwise it shows the stage's total row count and
            // SetDepthUI(true) is used.
            if( PeriodLine_ != null && PeriodLine_.Count > 0 ){
                NextPeriodLengthLabel_.text     = ( PeriodLine_[ 0 ].GetLength() ).ToString();
                SetDepthUI( false );
            }
            else{
                // Integer division: 200 blocks in 5 columns show 40.
                NextPeriodLengthLabel_.text     = ( StageParam_.BlockAllNum / BlockColumn_ ).ToString();
                SetDepthUI( true );
            }

            //-------------------------------------------------------------
            // カメラのズーム開始位置
            pos                             = Vector3.zero;
            // The camera starts on the active character using the same formula as ZoomUp. The
            // Jerry case uses the J offsets and an extra -61.
            if( CurrentScene_ == define.eScenes.Puzzle ){
                pos.x                           = getChildObject( (int)eObject.TOM ).transform.localPosition.x - T_CharaTopOffsetX;
                pos.y                           = getChildObject( (int)eObject.TOM ).transform.localPosition.y
                                                    + ( getChildObject( (int)eObject.SCROLL_VIEW ).transform.localPosition.y + T_CharaTopOffsetY );
            }
            else{
                pos.x                           = getChildObject( (int)eObject.JERRY_L ).transform.localPosition.x - J_CharaTopOffsetX;
                pos.y                           = getChildObject( (int)eObject.JERRY_L ).transform.localPosition.y
                                                + ( getChildObject( (int)eObject.SCROLL_VIEW ).transform.localPosition.y + J_CharaTopOffsetY ) - 61;
            }

            Vector3 camPos                      = ZoomCamera_.transform.localPosition;
            camPos.x                            = pos.x;
            camPos.y                            = pos.y;
            ZoomCamera_.transform.localPosition = camPos;
            // The camera starts at the 0.4 size that ZoomUp treats as its stopping point.
            ZoomCamera_.orthographicSize        = 0.4f;

            // The circle mask is disabled and then played in, so the scene opens with the mask
            // transition over the prepared stage.
            SystemRoot.SceneManagerScript.CircleMaskDisable();
            SystemRoot.SceneManagerScript.CircleMaskIn();

            // スキルの最初の計算
            if( CurrentScene_ == define.eScenes.Puzzle ){
                // Puzzle scenes start skills from period 0; other scenes continue from
                // PuzzleResultSave.Period.
                PuzzleSkill.init( 0, CurrentScene_ );
            }
            else{
                PuzzleSkill.init( PuzzleResultSave.Period, CurrentScene_ );
            }

            // Kids play always starts with 5 digs. Other worlds take the value from
            // GetCurrentPickelDig. DigCountOld_ is set to the same value.
            if( UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids ){
                DigCountOld_ = DigCount_ = 5;
            }
            else{
                DigCountOld_ = DigCount_ = GetCurrentPickelDig();
            }

            // キッズは残しておいた最後のラインのブロックをここで追加する
            if( UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids ){
                // Kids stages hold their last lines back in BlockLastLine_ until here. They are
                // appended after the existing blocks, so their indices follow on from BlockList_.
                for( int i = 0; i < BlockLastLine_.Count; i++ ){
                    BlockList_.Add( BlockLastLine_[i] );
                }
                BlockLastLine_.Clear();
                for( int i = 0; i < BlockColumn_; i ++ )
                {
                    // After the append, the row starting at Count - 2 * BlockColumn_ is hidden.
                    // With 5 columns and 100 blocks, indices 90 to 94 are hidden.
                    BlockList_[ BlockList_.Count - BlockColumn_ * 2 + i ].SetActive( false );
                }
            }

            // ステージごとのアイテムボードを作る
            PauseItemBoard_             = new GetItemBoard( getChildObject( (int)eObject.GET_ITEM_WINDOW ), ItemAtlas_, StageParam_.StageData );
            // The name list is copied first so the loop works over a separate list while
            // InitObject runs on PauseItemBoard_.
            List<string> itemBoardList  = new List<string>( PauseItemBoard_.ObjectArray );
            GameObject objItemBoard     = getChildObject( (int)eObject.GET_ITEM_WINDOW );
            // Passing true includes inactive children, so board items hidden at this point can
            // still be found by name.
            Transform[] items           = objItemBoard.GetComponentsInChildren<Transform>(true);
            // Each listed name is bound to the first descendant with that exact name. Names with
            // no match are skipped, and duplicate descendants past the first are ignored.
            foreach( string itemName in itemBoardList ){
                foreach( Transform item in items ){
                    if( item.name.Equals( itemName ) ){
                        PauseItemBoard_.InitObject( item.gameObject );
                        break;
                    }
                }
            }
        }

        //-------------------------------------------------------------
        // ブロック作成について
        //-------------------------------------------------------------
        /// <summary>
        /// ブロック作成
        /// </summary>
        private void CreateBlockPattern( GameObject BlockBaseObject )
        {
            // The block size comes from the base sprite's width. It is enlarged by
            // JERRY_BLOCK_SCALE in BonusStage, matching the root scale applied to each block
            // below.
            BlockSize_          = BlockBaseObject.GetComponent<UISprite>().localSize.x;
            if( CurrentScene_ == define.eScenes.BonusStage ){ BlockSize_ = BlockSize_ * GameCommon.JERRY_BLOCK_SCALE; }

            // 指定期間のカウントとライト
            Transform MotifCountT_      = normalBlockOrg_.transform.Find( "moti_count" );
            Transform LightT_           = normalBlockOrg_.transform.Find( "pz_light" );
            // Both children are optional on the template. A missing one is passed to
            // CreateBlockBase as null.
            GameObject MotifCount_      = ( MotifCountT_ == null ) ? null : MotifCountT_.gameObject;
            GameObject BlockLight_      = ( LightT_ == null ) ? null : LightT_.gameObject;

            // Starting at BlockList_.Count makes the method incremental. The first call builds
            // everything, and later calls from CreateStageContinue build only entries added to
            // StageParam_.BlockList since the last call.
            for( int i = BlockList_.Count; i < StageParam_.BlockList.Count; i++ )
            {
                GameObject root     = new GameObject();
                root.transform.parent                   = getChildObject( (int)eObject.BLOCK_TOP ).transform;    // ブロック
                if( CurrentScene_ == define.eScenes.Puzzle ){
                    root.transform.localScale               = Vector3.one;
                }
                else{
                    root.transform.localScale               = Vector3.one * GameCommon.JERRY_BLOCK_SCALE;
                }
                // Grid layout by index: with 5 columns, i = 12 sits at column 2, row 2, so at (2 *
                // BlockSize_, -2 * BlockSize_). Rows grow downward.
                root.transform.localPosition            = new Vector3( i % BlockColumn_ * BlockSize_, -( i / BlockColumn_ * BlockSize_ ), 0 );
                BlockParam block             = StageParam_.BlockList[ i ];

                // Every type gets a root named with the zero-padded index, and every root is added
                // to BlockList_ below, so BlockList_[i] always matches StageParam_.BlockList[i].
                switch( block.type )
                {
                case StageParam.BlockType.BlockTypeBlank:                       // 空白
                // Blank and unknown types still get a base but stay hidden, keeping their slot in
                // the grid.
                default:
                    root.name                               = "pz_block" + i.ToString( "0000" );
                    CreateBlockBase( i, root, normalBlockOrg_, MotifCount_, BlockLight_ );
                    root.SetActive( false );
                    break;

                case StageParam.BlockType.BlockTypeNormal:                      // 通常ブロック
                    root.name                               = "pz_block" + i.ToString( "0000" );
                    CreateBlockBase( i, root, normalBlockOrg_, MotifCount_, BlockLight_ );
                    CreateBlock( i, root );
                    break;

                case StageParam.BlockType.BlockTypeMotif:                       // 色違いブロック
                    root.name                               = "pz_block" + i.ToString( "0000" );
                    CreateBlockBase( i, root, motifBlockOrg_, MotifCount_, BlockLight_ );
                    CreateMotif( i, root );
                    break;

                case StageParam.BlockType.BlockTypeStart:                       // スタート地点
                    root.name                           = "start" + i.ToString( "0000" );
                    // The start slot gets no base and is hidden. Its index is recorded for
                    // CreateStage's character and door placement.
                    root.SetActive( false );

                    StartIdx_                           = block.index;
                    break;

                case StageParam.BlockType.BlockTypeGoal:                        // ゴール
                    root.name                           = "goal" + i.ToString( "0000" );
                    CreateBlockBase( i, root, normalBlockOrg_, MotifCount_, BlockLight_ );
                    root.SetActive( false );

                    // Goal indices are collected; the goal itself is built by CreateGoal.
                    GoalIdx_.Add( block.index );
                    break;

                case StageParam.BlockType.BlockTypeRainbow:                     // 虹色ブロック
                    root.name                               = "pz_block" + i.ToString( "0000" );
                    CreateBlockBase( i, root, normalBlockOrg_, MotifCount_, BlockLight_ );
                    CreateBlock( i, root );
                    break;

                case StageParam.BlockType.BlockTypeHard:                        // 硬いブロック
                    root.name                               = "hard_block" + i.ToString( "0000" );
                    CreateBlockBase( i, root, normalBlockOrg_, MotifCount_, BlockLight_ );
                    CreateHardBlock( i, root );

                    // Hard blocks are moved to the "UI" layer along with their direct children;
                    // deeper descendants keep their layers.
                    root.layer = LayerMask.NameToLayer( "UI" );
                    foreach (Transform tr in root.transform)
                    {
                        tr.gameObject.layer = LayerMask.NameToLayer( "UI" );
                    }

                    break;
                case StageParam.BlockType.BlockTypeTreasure:                    // 宝箱ブロック
                    root.name                               = "treasure" + i.ToString( "0000" );
                    CreateBlockBase( i, root, normalBlockOrg_, MotifCount_, BlockLight_ );
                    // The treasure root is hidden before CreateTreasure runs. Passing -1 is the
                    // variant used for visible treasure blocks, while SetHiddenBox passes 25.
                    root.SetActive( false );
                    CreateTreasure( i, root, -1 );
                    break;

                case StageParam.BlockType.BlockTypeGimmick:                     // ギミックボックス
                    root.name                               = "pz_block" + i.ToString( "0000" ) + "_gimmick";
                    CreateBlockBase( i, root, normalBlockOrg_, MotifCount_, BlockLight_ );
                    CreateGimmickBox( i, root );
                    break;

                case StageParam.BlockType.BlockTypeMoveBlock:                   // 動くブロック
                    root.name                               = "pz_block" + i.ToString( "0000" );
                    CreateBlockBase( i, root, normalBlockOrg_, MotifCount_, BlockLight_ );
                    CreateMoveBlock( i, root );
                    break;
                }

                // レールギミック
                if( block.railType > 0 ) CreateRail( i, root );

                // ブロックリストにブロックを格納
                BlockList_.Add( root );

                // 埋まっている宝箱
                if( block.IsHiddenTreasure ){
                    // 生成済みのブロックならすぐ埋める、未生成なら予約
                    if( i < BlockList_.Count ){
                        // The root was just added to BlockList_, so a hidden treasure marked in
                        // the stage data is buried in it at once through SetHiddenBox.
                        SetHiddenBox( i );
                    }
                    else{
                        HiddenBoxIdx_.Add( i );
                    }
                }
            }
        }

        //-------------------------------------------------------------
        /// <summary>
        /// ブロック作成
        /// </summary>
        private void CreateStageContinue()
        {
            if( BlockList_.Count < StageParam_.BlockAllNum ){
                // まだ新規ブロックが存在してる場合

                // 消える分のブロックを作っていた場合、消す
                int destroyBlock        = CheckDestroyBlock();
                // CheckDestroyBlock returns 1 when the oldest line should go and 2 when too few
                // lines are built ahead. When more stage data remains, either result leads to a
                // rebuild.
                if( destroyBlock > 0 ){
                    if( destroyBlock == 1 ){
                        // Removes the block at BlockDelete_. The cursor is advanced only after the
                        // stock check below.
                        DestroyBlock();
                        // 保管分の有無で、産まれるブロック数が変わる
                        if( CrateStock_ == 0 ){
                            // With no stock, new stage data is generated to replace what was
                            // removed. With stock, one earlier-generated batch is used up instead,
                            // so generation stays matched to deletions.
                            StageParam_.CreateStageContinue();
                        }
                        else{
                            CrateStock_ --;
                        }

                        // BlockDelete_ moves forward once per removed block, so the next call
                        // removes the following index.
                        BlockDelete_ ++;
                    }
                    else{
                        // 先に作った分を保管
                        CrateStock_ ++;
                        // Data is generated ahead of need and counted in CrateStock_ so a later
                        // deletion does not generate again.
                        StageParam_.CreateStageContinue();
                    }

                    // blockLength is the count before rebuilding. Any index at or past it belongs
                    // to a block created by this call.
                    int blockLength = BlockList_.Count;

                    GameObject baseBlockObject      = ( normalBlockOrg_.transform.Find( "base" ) ).gameObject;
                    CreateBlockPattern( baseBlockObject );

                    // The follow-up work runs only if CreateBlockPattern actually added blocks.
                    if( blockLength < BlockList_.Count ){
                        // 予約しておいた宝箱を埋める
                        for( int i = 0; i < HiddenBoxIdx_.Count; i ++ ){
                            // Only a reservation equal to the first new index is consumed, and
                            // only one per call. The loop breaks right after Remove, so removing
                            // during the loop does not skip entries.
                            if( HiddenBoxIdx_[i] == blockLength ){
                                SetHiddenBox( HiddenBoxIdx_[ i ] );
                                HiddenBoxIdx_.Remove( HiddenBoxIdx_[ i ] );
                                break;
                            }
                        }

                        // Fossils are rolled only for the new indices, so existing blocks are not
                        // rolled again.
                        CreateFossil( blockLength );

                        // ゴールを移動
                        CreateGoal();

                        // トロッコの作成
                        CreateTruckMain( blockLength );
                    }
                }
            }
            else{
                // 新規ブロックを作る予定がない場合
                // しかしキッズの場合は5line+5lineの大きさで残したブロックがあるので作る
                if( BlockLastLine_.Count > 0 ){
                    // Once all stage data is built, blocks held in BlockLastLine_ are appended a
                    // single time. The first of the last two rows is hidden, as in CreateStage.
                    for( int i = 0; i < BlockLastLine_.Count; i++ ){
                        BlockList_.Add( BlockLastLine_[i] );
                    }
                    BlockLastLine_.Clear();
                    // topLine is the first index of the second-to-last row. With 5 columns and 120
                    // blocks, it is 110.
                    int topLine = BlockList_.Count - BlockColumn_ * 2;
                    for( int i = 0; i < BlockColumn_; i ++ )
                    {
                        BlockList_[ topLine + i ].SetActive( false );
                    }
                }

                // 消える分のブロックを作っていた場合、消す
                if( CheckDestroyBlock() == 1 && CrateStock_ > 0 ){
                    // With no data left to generate, a block is removed only while stock remains,
                    // so each deletion uses up one stocked batch.
                    DestroyBlock();
                    CrateStock_ --;
                    BlockDelete_ ++;
                }
            }
        }

        //-------------------------------------------------------------
        // ブロック消す処理
        private void DestroyBlock()
        {
            // Both the object and its stage data must still exist. A slot already nulled is left
            // alone.
            if( BlockList_[ BlockDelete_ ] != null && StageParam_.BlockList[ BlockDelete_ ] != null ){
                // A rainbow block may have a RainbowList_ entry. If so, its notice_frame and
                // notice_anm children are destroyed and the entry removed; the search runs from
                // the end so removal is safe.
                if( StageParam_.BlockList[ BlockDelete_ ].type.Equals( StageParam.BlockType.BlockTypeRainbow ) ){
                    for( int i = RainbowList_.Count - 1; i >= 0; i -- ){
                        if( BlockDelete_ == RainbowList_[i].idx_ ){
                            DestroyImmediate( BlockList_[ BlockDelete_ ].transform.Find( "notice_frame" ).gameObject );
                            DestroyImmediate( BlockList_[ BlockDelete_ ].transform.Find( "notice_anm" ).gameObject );
                            RainbowList_.Remove( RainbowList_[ i ] );
                            break;
                        }
                    }
                }
                // DestroyImmediate removes the block this frame. The slot is then set to null
                // rather than removed, which keeps every later index aligned with
                // StageParam_.BlockList. SetHiddenBox checks for these null slots.
                DestroyImmediate( BlockList_[ BlockDelete_ ] );
                BlockList_[ BlockDelete_ ]      = null;
                // The matching stage data is released through StageParam_ using the same index.
                StageParam_.DeleteBlockData( BlockDelete_ );
            }
        }

        // ブロック消えるか
        private int CheckDestroyBlock()
        {
            // The tracked character is looked up by raw child index (6 in Puzzle, 8 otherwise) and
            // converted to a block index from its position.
            int TomIdx              = ( CurrentScene_ == define.eScenes.Puzzle ) ? 6 : 8;
            int charaIdx            = CharaPos_to_Idx( getChildObject( TomIdx ) );
            // forestallNum is how many blocks the character must be past the deletion cursor. With
            // UpdateLineNum 3 and 5 columns it is 15, so BlockDelete_ 10 triggers removal once the
            // character reaches index 25.
            int forestallNum        = GameCommon.UpdateLineNum * BlockColumn_;
            int currentBlockNum     = (int)CurrentLength_;
            // currentLineNum counts rows built so far, using integer division of BlockList_.Count.
            int currentLineNum      = BlockList_.Count / BlockColumn_;

            // ブロックが消えるまでの先読みを多めに取る
            if( charaIdx >= BlockDelete_ + forestallNum ){
                // The removal check comes first, so when both conditions hold, 1 is returned.
                return 1;
            }
            // Returns 2 when built rows minus CurrentLength_ fall below BomEffectPoolMax, which
            // asks the caller to generate more ahead.
            if( currentLineNum - currentBlockNum < BomEffectPoolMax ){
                return 2;
            }
            return 0;
        }

        // 動くブロック
        private void CreateMoveBlock( int idx, GameObject orgBlock )
        {
            // The block is built normally, then its background is hidden before cloning, so the
            // clone also has no background.
            CreateBlock( idx, orgBlock );
            orgBlock.transform.Find( "base/pz_block_bg" ).gameObject.SetActive( false );
            // The clone is made while the original is still active, so it starts active. It sits
            // under RailOrgRoot_ at the same position and is the object that moves.
            GameObject obj              = GameObject.Instantiate( orgBlock ) as GameObject;
            obj.name                    = orgBlock.name + "_move";
            obj.transform.parent            = RailOrgRoot_.transform;
            obj.transform.localScale        = Vector3.one;
            obj.transform.localPosition     = orgBlock.transform.localPosition;
            // The collider matches one block cell in size, depth 1.
            BoxCollider col             = obj.AddComponent<BoxCollider>();
            col.size                    = new Vector3( BlockSize_, BlockSize_, 1f );

            GameObject lightObj             = GameObject.Instantiate( getChildObject( (int)eObject.GIMMICK_MOVE ) ) as GameObject;
            lightObj.transform.parent       = obj.transform;
            lightObj.transform.localPosition    = Vector3.zero;
            lightObj.transform.localScale       = Vector3.one;

            // The clone is registered with its index and stage data. The original root stays
            // hidden in BlockList_ to keep the slot.
            MoveBlockList_.Add( new RailGimmick( idx, obj, StageParam_.BlockList[ idx ] ) );
            orgBlock.SetActive( false );
        }

        // レールをブロックの位置に作る
        private void CreateRail( int idx, GameObject block )
        {
            // railType selects the template from RailOrgin_. Only values above 0 reach here, from
            // the check in CreateBlockPattern.
            int n                       = StageParam_.BlockList[ idx ].railType;
            GameObject obj              = GameObject.Instantiate( RailOrgin_[ n ] ) as GameObject;
            obj.name                    = RailOrgin_[ n ].name + "_" + idx.ToString( "0000" );
            obj.transform.parent            = RailOrgRoot_.transform;
            obj.transform.localScale        = Vector3.one;
            obj.transform.localPosition     = block.transform.localPosition;
            obj.SetActive( true );

            // The rail type is recorded under the block index in RailList_.
            RailList_.Add( idx, n );
        }


        /// <summary>
        /// 化石ブロック作る
        /// </summary>
        private void CreateFossil( int startIdx = 0)
        {
            // is_set_fossile is read as a percentage. Random.Range(0, 100) yields 0 to 99, so a
            // value of 10 gives each eligible block a 10% chance.
            int targetPer   = M_WorldMasterManager.GetResInfo( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent ).is_set_fossile;

            // 採掘の場のみ
            if( CurrentScene_ == define.eScenes.Puzzle && targetPer > 0 ){
                // startIdx lets CreateStageContinue roll only newly built blocks. Indices match
                // BlockList_, so BlockList_[i] is the object for entry i.
                for( int i = startIdx; i < StageParam_.BlockList.Count; i++ )
                {
                    // Null entries, which are deleted blocks, and non-normal types are skipped.
                    if( StageParam_.BlockList[ i ] != null 
                        && StageParam_.BlockList[ i ].type == StageParam.BlockType.BlockTypeNormal 
                        && UnityEngine.Random.Range(0, 100 ) < targetPer ){
                        SetFossil( i, BlockList_[ i ] );
                    }
                }
            }
        }

        //-------------------------------------------------------------
        // 宝箱を生成ブロックに埋める
        private void CreateHiddenBox()
        {
            // In Kids worlds HiddenBoxIdx_ is set to null rather than an empty list, and no boxes
            // are placed.
            if( UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids ){
                HiddenBoxIdx_   = null;
                return;
            }
            // A new list replaces any earlier reservations. If the tutorial check returns early,
            // it stays empty.
            HiddenBoxIdx_           = new List<int>();

            // チュートリアルを見ていない場合は生成しない
            if( TutorialManager.IsSee( eTutorialLabel.STAGESELECT_01 ) == false ){
                return;
            }
            // One box per HiddenBoxRatio rows. Integer division: 200 blocks in 5 columns give 40
            // rows, so a ratio of 10 gives 4 boxes.
            int createNum           = StageParam_.BlockAllNum / BlockColumn_;
            createNum               = createNum / HiddenBoxRatio;
            for( int n = 0; n < createNum; n ++ )
            {
                int idx             = -1;
                do
                {
                    // The integer Range excludes its upper bound, so picks cover every row except
                    // the last one. Candidates are judged from BlockReserve, which can describe
                    // blocks not yet built.
                    idx             = UnityEngine.Random.Range(0, StageParam_.BlockAllNum - BlockColumn_ );

                    // 通常ブロック以外は除外する
                    switch( StageParam_.BlockReserve[ idx ].type )
                    {
                    case StageParam.BlockType.BlockTypeBlank:       // 空白
                    case StageParam.BlockType.BlockTypeStart:
                    case StageParam.BlockType.BlockTypeGoal:
                    case StageParam.BlockType.BlockTypeRainbow:
                    case StageParam.BlockType.BlockTypeHard:
                    case StageParam.BlockType.BlockTypeTreasure:
                    case StageParam.BlockType.BlockTypeGimmick:
                    case StageParam.BlockType.BlockTypeMoveBlock:
                        idx     = -1;
                        break;

                    case StageParam.BlockType.BlockTypeNormal:                      // 通常ブロック
                    case StageParam.BlockType.BlockTypeMotif:                       // 色違いブロック
                        // 宝箱やジェリーが入っているブロックは除外
                        if( StageParam_.BlockReserve[ idx ].JerryIn
                            || StageParam_.BlockReserve[ idx ].IsHiddenTreasure ){
                            // Normal and motif blocks are rejected if they hold Jerry or are
                            // already marked as hidden treasure. Any rejection sets idx to -1 and
                            // the loop picks again.
                            idx     = -1;
                        }
                        break;
                    }

                }while( idx < 0 );

                // 生成済みのブロックならすぐ埋める、未生成なら予約
                if( idx < BlockList_.Count ){
                    // An index already built gets its box at once. A later index is reserved for
                    // CreateStageContinue to place when that block is built.
                    SetHiddenBox( idx );
                }
                else{
                    HiddenBoxIdx_.Add( idx );
                }
            }

            // Reservations are kept in ascending index order.
            HiddenBoxIdx_.Sort( (a,b) => a-b );
        }

        // 宝箱を印ブロックに置く
        private void SetHiddenBox( int idx )
        {
            // Indices past the built range and deleted (null) slots are ignored.
            if( idx >= BlockList_.Count ){ return; }
            if( BlockList_[ idx ] == null ){ return; }
            if( BlockList_[ idx ].activeSelf && idx < BlockList_.Count )
            {
                // Only active blocks get a box, so the hidden blank, start, goal and treasure
                // roots are excluded. The box is created through CreateTreasure with 25 and hidden
                // until dug out.
                GameObject obj                  = CreateTreasure( idx, BlockList_[ idx ], 25 );
                obj.SetActive( false );
                StageParam_.BlockList[ idx ].hidden_box     = obj;
                // The box object and its TreasureList_ entry are stored on the block data. The
                // entry is matched by object reference, and Find gives null if no entry holds it.
                StageParam_.BlockList[ idx ].TreasureInfo   = TreasureList_.Find(p=>p.treasure_==obj);
            }
        }

        // 花火を置いてるブロックをランダムに変更
        private void ChangeTresuerFromFirework()
        {
            GameObject obj                  = getChildObject( (int)eObject.TREASURE_FIERWORK );
            // The firework template is hidden in every scene, even when no swap follows. Here it
            // only supplies the sprite, scale and rotation.
            obj.SetActive( false );

            // ボーナスステージ、イベント、キッズでは置換しない
            if( CurrentScene_ == define.eScenes.BonusStage ){ return; }
            // Skipped in BonusStage, Event and Kids. This runs before CreateHiddenBox, so it only
            // sees treasures present at that point.
            if( UserInfo.PlayWorldType == WorldInfo.eWorldType.Event ){ return; }
            if( UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids ){ return; }

            int len = TreasureList_.Count;
            // The count is capped at both the number of treasures and rocket_num, so picks can
            // always find an unconverted treasure.
            if( len > StageDatabase_.rocket_num){ len = StageDatabase_.rocket_num; }
            for( int i = 0; i < len; i ++ )
            {
                int n               = 0;
                // Treasures already renamed "FireWork..." start with "Fire" and are re-picked, so
                // each pass converts a different treasure.
                do{
                    n               = UnityEngine.Random.Range(0, TreasureList_.Count);
                }while( TreasureList_[ n ].treasure_.name.Substring( 0, 4 ) == "Fire" );

                // 花火に置換
                UISprite sp                     = TreasureList_[ n ].treasure_.GetComponent<UISprite>();
                // The treasure takes the template's sprite, scale and rotation in place of its own
                // look.
                sp.spriteName                   = obj.GetComponent<UISprite>().spriteName;
                TreasureList_[ n ].treasure_.transform.localScale   = obj.transform.localScale;
                TreasureList_[ n ].treasure_.transform.localRotation = obj.transform.localRotation;

                // The rename marks the treasure as converted for the pick loop above. It is moved
                // under TreasureRoot_ and its sprite animation is turned off so the firework
                // sprite is not replaced.
                TreasureList_[ n ].treasure_.name   = "FireWork" + TreasureList_[ n ].idx_.ToString( "0000" );
                TreasureList_[ n ].treasure_.transform.parent   = TreasureRoot_.transform;
                TreasureList_[ n ].treasure_.GetComponent<UISpriteAnimation>().enabled  = false;

                UISprite fireSp                 = obj.GetComponent<UISprite>();
                UISprite itemSp                 = TreasureList_[ n ].item_.GetComponent<UISprite>();
                itemSp.atlas                    = fireSp.atlas;
                itemSp.spriteName               = fireSp.spriteName;
                // The item sprite also switches to the firework atlas and sprite, at a fixed 92 by
                // 113 size, with the template's scale and rotation.
                itemSp.SetDimensions( 92, 113 );
                TreasureList_[ n ].item_.transform.localScale       = obj.transform.localScale;
                TreasureList_[ n ].item_.transform.localRotation    = obj.transform.localRotation;
            }
        }


    }
    //-------------------------------------------------------------
}
