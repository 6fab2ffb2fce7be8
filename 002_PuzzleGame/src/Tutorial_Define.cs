/*
 * Holds the tutorial content as static tables: each tutorial has a title, a dummy flag, a list of
 * dialogue pages and a list of button IDs, all stored at the same array index. Each page is a
 * TutorialData built from an image name, a flag, a character sprite name, text with colour markup,
 * and a number. Separate tables give the labels used in puzzle stages, the stage and position
 * where some of those labels fire, and labels that are shown one after another. Because the
 * parallel arrays are matched only by position, adding or removing a tutorial means editing every
 * index-based array at the same spot.
 */
using UnityEngine;

/// <summary>
/// The class has no instance members and no methods, only static readonly fields, so all access
/// goes through the type name. Readonly stops these fields from being pointed at new arrays, but
/// the array elements can still be overwritten at runtime. Any such change is seen by every reader.
/// </summary>
public class Tutorial_Define {
    /// <summary>
    /// Gives one display title per tutorial. Its index is the shared key for tutorialDummyFlagList,
    /// tutorialDataList and tutorialButtonIDList_. For example, index 20 has the room-explanation
    /// title, the MAIN_GAME_Home_01 pages in tutorialDataList and the Home_CallBox button in
    /// tutorialButtonIDList_. The last twenty titles, from index 65 to 84, are the event stage 1
    /// and stage 5 pairs. They match the last twenty entries of the button-ID table and the event
    /// pages at the end of tutorialDataList. A new entry has to go at the same index in all four
    /// arrays, or later lookups will pull another tutorial's pages or buttons.
    /// </summary>
    public static readonly string[] tutorialTitleList = {
        "基本ルール"
        , "纏めて掘ろう！"
        , "ネコさんの移動"
        , "ゴール！"
        , "チュートリアルステージ１クリア"
        , "軽量化誘導"
        , "タフィーのお礼"
        , "名前入力後"
        , "掘り回数について"
        , "硬いブロック"
        , "小さい入り口"
        , "工具箱を取ると？"
        , "チュートリアルステージ2クリア"
        , "色んな絵の箱"
        , "チュートリアルステージ3クリア"
        , "色が変わるブロック"
        , "チュートリアルステージ4クリア"
        , "絵の具"
        , "チュートリアルステージ5クリア"
        , "素材をゲット！"
        , "お部屋の説明"
        , "電話ボックスでできること"
        , "家具を注文してみよう"
        , "家具を飾ってみよう！"
        , "ゲームの流れ"
        , "新しいワールド！"
        , "ワールドを選ぼう！"
        , "無償ガチャP"
        , "新しいピッケル"
        , "ピッケルの作り方"
        , "ピッケルについて"
        , "ピッケルを強化？"
        , "ピッケルを強化しよう！"
        , "ピッケル強化のメリット"
        , "仮"
        , "ピッケルを選択しよう"
        , "星を集めると？"
        , "スコアを上げよう！"
        , "全機能の紹介"
        , "コンティニューについて"
        , "ジェリーのアイテム回収"
        , "小さな隠し部屋"
        , "ランクアップすると？"
        , "ゴールした時のボーナス"
        , "お部屋を記録しよう！"
        , "家具の素材を確認する"
        , "家具を売却しよう"
        , "他の人のお部屋を見学！"
        , "FB"
        , "キッズモードのパスワード"
        , "キッズモードについて"
        , "オプション画面の説明"
        , "安心設定とは？"
        , "チェックポイント"
        , "ジェリーアイテム"
        , "名前入力"
        , "高難易度ステージ初プレイ"
        , "スキルについて"
        , "トゥードルスの指輪について"
        , "オススメ家具作成について"
        , "ワールドで作れる家具について"
        , "レア星について"
        , "拍手について"
        , "曜日の本について"
        , "家具をタップでリアクション"
        , "イベントチュートリアルID1 ステージ1"
        , "イベントチュートリアルID1 ステージ5"
        , "イベントチュートリアルID2 ステージ1"
        , "イベントチュートリアルID2 ステージ5"
        , "イベントチュートリアルID3 ステージ1"
        , "イベントチュートリアルID3 ステージ5"
        , "イベントチュートリアルID4 ステージ1"
        , "イベントチュートリアルID4 ステージ5"
        , "イベントチュートリアルID5 ステージ1"
        , "イベントチュートリアルID5 ステージ5"
        , "イベントチュートリアルID6 ステージ1"
        , "イベントチュートリアルID6 ステージ5"
        , "イベントチュートリアルID7 ステージ1"
        , "イベントチュートリアルID7 ステージ5"
        , "イベントチュートリアルID8 ステージ1"
        , "イベントチュートリアルID8 ステージ5"
        , "イベントチュートリアルID9 ステージ1"
        , "イベントチュートリアルID9 ステージ5"
        , "イベントチュートリアルID10 ステージ1"
        , "イベントチュートリアルID10 ステージ5"
    };

    // ダミーのチュートリアルかのフラグリスト
    public static readonly bool[] tutorialDummyFlagList =
    {
       false
       , false
       , false
       , false
       , true
       , true
       , false
       , false
       , false
       , false
       , false
       , false
       , true
       , false
       , true
       , false
       , true
       , false
       , true
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , true
       , false
       , false
       , false
       , false
       , false
       , false
       , true
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , true
       , false
       , false
       , false
       , false
       , true
       , true
       , true
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
       , false
    };
    
    /// <summary>
    /// Lists the tutorial labels that belong to the puzzle stages, in the order of the stage
    /// tutorials. Every label used in mainPuzzle_CondirionList is in this array.
    /// MAIN_GAME_Welcome_01 is also here even though it has no entry in that table. Other labels,
    /// such as MAIN_GAME_Goalbonus_01 and MAIN_GAME_JerryStage_Enter_01, are listed here but
    /// triggered by something other than a stage and position pair. Being in this array is a
    /// separate fact from having a trigger in the condition table, so code that treats the two as
    /// the same set would miss those entries.
    /// </summary>
    public static readonly eTutorialLabel[] puzzleTutorialList = {
        eTutorialLabel.MAIN_GAME_Welcome_01,
        eTutorialLabel.MAIN_GAME_DigAll_01,
        eTutorialLabel.MAIN_GAME_TomMove_01,
        eTutorialLabel.MAIN_GAME_Goal_Approach_01,
        eTutorialLabel.MAIN_GAME_DigCount_01,
        eTutorialLabel.MAIN_GAME_HardBlock_01,
        eTutorialLabel.MAIN_GAME_JerryStage_Apper_01,
        eTutorialLabel.MAIN_GAME_ToolBox_01,
        eTutorialLabel.MAIN_GAME_BomBox_01,
        eTutorialLabel.MAIN_GAME_Example_01,
        eTutorialLabel.MAIN_GAME_Paint_01,
        eTutorialLabel.MAIN_GAME_PickelRecovery_01,
        eTutorialLabel.MAIN_GAME_JerryCollect_01,
        eTutorialLabel.MAIN_GAME_JerryStage_Enter_01,
        eTutorialLabel.MAIN_GAME_Goalbonus_01,
        eTutorialLabel.MAIN_GAME_CheckPoint_3Approach_01,
        eTutorialLabel.MAIN_GAME_JerryStage_Drink_01,
        eTutorialLabel.MAIN_GAME_ExplainSkill_01,
   };

    // チュートリアルの本のデータ一覧
    public static readonly TutorialData[][] tutorialDataList = {
        // 0 MAIN_GAME_Welcome_01, MAIN_GAME_DigAll_01
        new TutorialData[] {
            new TutorialData( "sand_window", true, "tutorial_chara_02", "[3E0000]やっほー\nこちらタフィー\n応答せよー\n応答せよ―！[-]", 23 )
            , new TutorialData( "TitleLOGOJP", true, string.Empty, "[3E0000]……あっ\nよかった！\n繋がった！！[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_03", "[3E0000]ネコさん(トム)と\nジェリーおじさん\nが本の中に\n吸い込まれ\nちゃった時は\nどうしようかと\n思ったよ！[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_01", "[3E0000]でも、\nこのレシーバーを\n使ってそっちの\n世界と通信できる\nことが\nわかったから[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ネコさんと\nジェリーおじさん\nのサポートが\nできるよ！[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_06", "[3E0000]うーん、でも\nボクだけじゃ\n手が足りないな…[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_01", "[3E0000]そうだ！\n君も手伝って\nくれないかな？[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ボクが\n本の最後のページ\nにあった説明書き\nを読むから[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]君は\nネコさんと\nジェリーおじさん\nに指示を出して\nあげて！[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_06", "[3E0000]じゃあさっそく…\nふむふむ……\nまずは、堀り方を\n説明するね！[-]", 23 )
            , new TutorialData( "BlockShineJP", true, "tutorial_chara_01", "[3E0000]ネコさんと\nジェリーおじさん\nの近くに\n[FF0000]光ってるブロック[-]\nがあるんだけど[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]そのブロックが\n[FF0000]掘れるブロック[-]\nみたいだね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000][FF0000]タッチすると\n掘ることが\nできる[-]んだ！[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_03", "[3E0000]それじゃー早速\n掘ってみよう！[-]", 23 )
        },
        // MAIN_GAME_DigAll_02
        new TutorialData[] {
            new TutorialData( "BlockDestJP", true, "tutorial_chara_01", "[3E0000]そうそう！\nもうわかってる\nかもしれないけど  [-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000][FF0000]同じ色の\nブロックは\nまとめて\n掘れちゃう[-]んだ！ [-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_03", "[3E0000]同じ色が\n固まってる所を\n探して\n一気に堀り進め\nちゃおう！ [-]", 23 )
        },
        // MAIN_GAME_TomMove_01
        new TutorialData[] {
            new TutorialData( "TomMoveJP", true, "tutorial_chara_01", "[3E0000]ブロックを\n掘らずに\n進みたい時は\n[FF0000]何もない場所を\nタッチ[-]すると\nいいよ！  [-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]でも\n一度通り過ぎて\n[FF0000]見えなく\nなっちゃった\n場所には\n戻れない[-]から\n注意してね！ [-]", 23 )
        },
        // MAIN_GAME_Goal_Approach_01
        new TutorialData[] {
            new TutorialData( "GoalJP", true, "tutorial_chara_01", "[3E0000]おっ！この扉は！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]この扉は[FF0000]ステージ\nの出口[-]なんだ！[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_03", "[3E0000]タッチして\nこのステージを\nクリアしようよ！ [-]", 23 )
        },
        // MAIN_GAME_Clear_01
        new TutorialData[] {
            new TutorialData( "sand_window", true, string.Empty, "[3E0000]チュートリアルステージ１クリア用[-]", 23 )
        },
        // MAIN_GAME_ResultLight01
        new TutorialData[] {
            new TutorialData( string.Empty, true, string.Empty, "[3E0000]はあ[-]", 23 )
        },
        // MAIN_GAME_TaffyThx_01
        new TutorialData[] {
            new TutorialData( string.Empty, false, "tutorial_chara_01", "[3E0000]やぁ！\nさっきはネコさんと\nジェリーおじさんの\nサポートを手伝って\nくれてありがとう！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]でもまだまだ、\n先はある\nみたいだね。[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]そうだ！\nこれからも、君が\nネコさんと\nジェリーおじさん\nに指示を出して\nあげてよ！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]君なら、きっと\n上手くいくよ！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]あ、ところで…\n君の名前は\nなんていうの？[-]", 23 )
        },
        // MAIN_GAME_StageSelect_01
        new TutorialData[] {
            new TutorialData( "STAGESELECT01JP", true, "tutorial_chara_01", "[3E0000]さて、じゃあ\nさっきは\nステージ１を\n遊んだから[-]", 23 )
            , new TutorialData( "STAGESELECT02JP", true, string.Empty, "[3E0000]次はステージ２を\n遊んでみようよ！[-]", 23 )
            , new TutorialData( "STAGESELECT03JP", true, string.Empty, "[3E0000]ステージの\n[FF0000]２番[-]を選ぶと\n遊べるよ！[-]", 23 )
        },
        // MAIN_GAME_DigCount_01
        new TutorialData[] {
            new TutorialData( string.Empty, false, "tutorial_chara_03", "[3E0000]よーし！\nじゃあこの\nステージも\nがんばって\nいこう！[-]", 23 )
            , new TutorialData( "PICKELCOUNTER02JP", true, "tutorial_chara_01", "[3E0000]と、その前に\n[FF0000]掘り回数[-]について\n説明しておくね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ネコさんや\nジェリーおじさん\nが掘る時に\n使っているものは\n[FF0000]ピッケル[-]って\nいうんだけど[-]", 23 )
            , new TutorialData( "PICKELCOUNTER03JP", true, string.Empty, "[3E0000]ピッケルには\n掘れる回数が\n決まって\nいるんだ。[-]", 23 )
            , new TutorialData( "Dig0JP", true, string.Empty, "[3E0000]この掘れる回数が\n[FF0000]ゼロになると\nもう掘れなく\nなっちゃう[-]んだ。[-]", 23 )
            , new TutorialData( "PICKELCOUNTER01JP", true, string.Empty, "[3E0000][FF0000]残り回数は\n画面の下[-]の方に\n書いてあるから\nあとで見てみてね[-]", 23 )
            , new TutorialData( "Dig0JP", true, string.Empty, "[3E0000]残り回数がゼロに\nならないよう\n気を付けて掘って\nいこう！ [-]", 23 )
        },
        // MAIN_GAME_HardBlock_01
        new TutorialData[] {
             new TutorialData( "HardBlockJP", true, "tutorial_chara_01", "[3E0000]あ！よく見て。\nこのブロックは\n他のブロックより\n硬いんだ[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_02", "[3E0000]他のブロックと\n違って[FF0000]何回も\nタッチしないと\n掘れない[-]\nみたいだね。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]それに、同じ\n種類のブロックが\n近くにあっても\n[FF0000]まとめて掘る\nことができない[-]\nみたいだ。[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_06", "[3E0000]でも、掘れた時に\n[FF0000]手に入る\nスコアは\n高い[-]みたいだね。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]うーん\n他にもいいことが\nあるみたいだけど\nこれはまた\nあとで話すね！[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_03", "[3E0000]とにかく\nピッケルの\n残り回数を\n見ながら\n考えて掘らないと\nだめだね！[-]", 23 )
        },
        // MAIN_GAME_JerryStage_Apper_01
        new TutorialData[] {
            new TutorialData( "JerryStageEntranceJP", true, "tutorial_chara_02", "[3E0000]ちょっとまって！\n[FF0000]小さい入口[-]を発見\nしたよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]うーん……\n入りたいけど\nネコさんじゃ\n大きすぎて入れ\nそうもないね。[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_01", "[3E0000]よーし！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]タッチして\n[FF0000]ジェリーおじさん\nに入って\nもらおう[-]！[-]", 23 )
        },
        // MAIN_GAME_ToolBox_01
        new TutorialData[] {
            new TutorialData( string.Empty, false, "tutorial_chara_01", "[3E0000]そうそう！\n言い忘れて\nたんだけど[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000][FF0000]赤い工具箱[-]は\n取るとピッケルの\n[FF0000]残り回数が、回復[-]\nするんだ！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]取れば取るほど\nたくさん掘れる\nからどんどん\n取ろう！[-]", 23 )
        },
        // MAIN_GAME_Clear_01
        new TutorialData[] {
            new TutorialData( "sand_window", true, string.Empty, "[3E0000]チュートリアルステージ2クリア用[-]", 23 )
        },
        // MAIN_GAME_Example_01
        new TutorialData[] {
            new TutorialData( "BoxManyJP", true, "tutorial_chara_01", "[3E0000]そういえば宝石の\n他にも、箱が\nいっぱい埋まって\nいるんだよね。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]箱は、[FF0000]壊すと\n色んなことが\n起こる[-]みたい。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]たとえば\n[FF0000]爆弾の箱を掘ると\n爆発するんだ！[-][-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]近くにあると\n思うから\nためしに\nタッチして\n掘ってみてよ！[-]", 23 )
        },
        // MAIN_GAME_Clear_01
        new TutorialData[] {
            new TutorialData( "sand_window", true, string.Empty, "[3E0000]チュートリアルステージ3クリア用[-]", 23 )
        },
        // MAIN_GAME_Paint_01
        new TutorialData[] {
             new TutorialData( string.Empty, false, string.Empty, "[3E0000]あ！[FF0000]色が変わる\nブロック[-]があるね[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]うまく[FF0000]連鎖する\nタイミング[-]で\n掘ったほうが\nよさそうだね！[-]", 23 )
        },
        // MAIN_GAME_Clear_01
        new TutorialData[] {
            new TutorialData( "sand_window", true, string.Empty, "[3E0000]チュートリアルステージ4クリア用[-]", 23 )
        },
        // MAIN_GAME_PickelRecovery_01
        new TutorialData[] {
             new TutorialData( string.Empty, false, string.Empty, "[3E0000]お！\n[FF0000]ペンキの箱[-]が\nあるね！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]その箱を掘ると\nペンキが\n出てきて[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]下にある\nブロックを\n[FF0000]ペンキと\n同じ色に\nしちゃう[-]んだ！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]でも、[FF0000]硬い\nブロックの\n色はかわらない[-]\nから注意だね。[-]", 23 )
        },
        // MAIN_GAME_Clear_01
        new TutorialData[] {
            new TutorialData( "sand_window", true, string.Empty, "[3E0000]チュートリアルステージ5クリア用[-]", 23 )
        },
        // MAIN_GAME_PickelTool_01
        new TutorialData[] {
             new TutorialData( string.Empty, false, "tutorial_chara_01", "[3E0000]ステージクリア！\nおめでとう！\nずいぶん\n慣れてきた\nみたいだね！   [-]", 23 )
            , new TutorialData( "ResultMaterialJP", true, string.Empty, "[3E0000]ステージを\nクリアすると\nそのステージで\nゲットした[FF0000]素材[-]が\n確認できるんだ。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000][FF0000]入手素材[-]って\n書いてあるところ\nが、今回入手した\n素材で[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000][FF0000]所有素材[-]って\n書いてあるところ\nが、君が今\n持っている素材を\n確認できる\nところだよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000][FF0000]素材は\nブロックを掘ると\n入手できる[-]んだよ[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]そういえば前に\n硬いブロックを\n壊した時に\nいいことがある\nって言ったよね[-]", 23 )
            , new TutorialData( "RareMaterialJP", true, string.Empty, "[3E0000]実は[FF0000]硬いブロック\nを壊すと\nレア素材[-]を\n手に入れることが\nできるんだ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]所有素材の中に\nレアって書いて\nあるところが\nあるよね[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]それが\nレア素材だよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]……ん？\n集めた素材は\nどう使う\nのかって？[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]大丈夫！\nそれを今から\n教えてあげるよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]じゃあ、集めた\n素材の使い方を\n覚えにいこうよ！[-]", 23 )
        },
        // MAIN_GAME_Home_01 (素材使い方説明)
        new TutorialData[] {
             new TutorialData( "HomeJP", true, string.Empty, "[3E0000]ここは\nネコさんと\nジェリーおじさん\nのお部屋だよ！[-]", 23 )
            , new TutorialData( "HOUCEHOLD_SetJP", true, string.Empty, "[3E0000][FF0000]家具を注文[-]して\n好きな場所に\n置いたりして[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]君の好きなように\n[FF0000]デコレーション[-]\nすることが\nできるんだ！[-]", 23 )
            , new TutorialData( "HOME_STAGE3_AFTER01JP", true, string.Empty, "[3E0000]いままで\n[FF0000]集めた素材[-]は\nこのお部屋を\n飾るための[FF0000]家具を\n注文する[-]のに\n使うんだ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]せっかくだから\n早速家具を\n注文してみない？ [-]", 23 )
            , new TutorialData( "HOME_STAGE3_AFTER02JP", true, string.Empty, "[3E0000]家具は\n[FF0000]電話ボックスから\n注文[-]できる\nんだって！ [-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]さっそく\nやってみよう！[-]", 23 )
        },
        // MAIN_GAME_OrderFurniture_01 (家具を購入してみよう説明)
        new TutorialData[] {
             new TutorialData( "HouceholdJP", true, string.Empty, "[3E0000]電話ボックスでは\nお部屋に\n家具を飾ったり\n[FF0000]飾るための家具を\n注文[-]することが\nできるんだ！[-]", 23 )
            , new TutorialData( "HOUSE_to_OrderJP", true, string.Empty, "[3E0000]じゃあさっそく\n家具を注文\nしてみようか！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000][FF0000]家具注文ボタン[-]を\n押すと注文画面に\nなるよ！\n押してみて！[-]", 23 )
        },
        // MAIN_GAME_Home_02 (家具を飾ってみよう説明)
        new TutorialData[] {
             new TutorialData( "HOUCEHOLD_Order01JP", true, "tutorial_chara_01", "[3E0000]ここが\n注文画面だね。\n新しい家具は\nここから\n注文できるんだ。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]家具を注文する\nには[FF0000]本の世界で\n手に入れた\n素材が必要[-]に\nなるよ。[-]", 23 )
            , new TutorialData( "HOUCEHOLD_Order02JP", true, string.Empty, "[3E0000]君はもう素材を\nいくつか\n持っているから\n早速家具を注文\nしてみよう！[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_03", "[3E0000]ためしに\n[FF0000]トム＆ジェリー\n柄のチェアー[-]を\n注文してみて！[-]", 23 )
        },
        // MAIN_GAME_OrderWindow_01 (注文画面の説明)
        new TutorialData[] {
             new TutorialData( "HOUCEHOLD_SetJP", true, "tutorial_chara_01", "[3E0000]無事注文\nできたね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]家具を注文\nするほど\n特定のワールド\nでのスコアが\n上がるよ。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]じゃあ次は\n注文した家具を\nお部屋に飾って\nみよう！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]この画面では\n君が持っている\n家具をお部屋に\n飾ったり[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]飾った家具の\n[FF0000]向きや位置を\n変える[-]ことが\nできるよ。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]じゃあ\nさっき注文した\n家具を飾って\nみようか！[-]", 23 )
        },
        // MAIN_GAME_OverallFlow_01 (部屋を飾ろう説明)
        new TutorialData[] {
            new TutorialData( "OverallFlowJP", true, "tutorial_chara_01", "[3E0000]これで\nお部屋に\n家具を飾る\nことができたね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]家具の注文は\n本の世界で\n手に入れた素材と\n交換だから[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000][FF0000]新しい家具が\n欲しくなったら\n本の世界で\n集める[-]と\nいいよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]家具の中には\nレアな素材が\n必要なものも\nあるから[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]いろんな\nステージに\nチャレンジして\nみてね！[-]", 23 )
            , new TutorialData( "RareMaterialJP", true, string.Empty, "[3E0000]レアな素材は\n[FF0000]硬いブロックを\n壊す[-]と出てきたり[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000][FF0000]宝箱[-]の中に\n入ってたり\nするからね！[-]", 23 )
            , new TutorialData( "HouceholdJP", true, string.Empty, "[3E0000]今はまだひとつ\nしか家具を\nおいてないけど\n集めて飾ると\nお部屋が\nこんなににぎやか\nになるよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]集めた素材で\nたっくさん家具を\n注文して[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]すごいお部屋に\nコーディネート\nしちゃおうよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]それじゃあ\nホームボタンを\n押して戻ろう！[-]", 23 )
        },
        // MAIN_GAME_GotoGacha_01 (新しいワールドについて説明)
        new TutorialData[] {
              new TutorialData( "HomeBookJP", true, "tutorial_chara_01", "[3E0000]あ、そういえば…\n本の世界に\n[FF0000]新しいワールド[-]が\n追加されてる\nみたいだよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000][FF0000]本棚を選ぶと\n本の世界に\n行ける[-]から[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]新しい素材を\n取りにいこうよ！[-]", 23 )
        },
        // MAIN_GAME_NewWorld_01 (ワールドの選択画面について説明)
        new TutorialData[] {
             new TutorialData( "WOLDSELECT01JP", true, "tutorial_chara_01", "[3E0000]ここはワールドの\n選択画面だよ。  [-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ワールドをクリア\nしていくと、\n[FF0000]どんどん新しい\nワールドが遊べる[-]\nようになるよ。 [-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ワールドが違う\nと、手に入れる\nことの出来る素材\nも違ってくるから [-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_03", "[3E0000]新しい家具も\n注文できるように\nなるかも\nしれないね！[-]", 23 )
        },
        // TEST（仮ID）
        new TutorialData[] {
             new TutorialData( string.Empty, true, string.Empty, "[3E0000]ブロック数が条件のチュートリアル以外は\n最後尾に追加していってください[-]", 23 )
        },
        // MAIN_GAME_GotoForge_01 
        new TutorialData[] {
             new TutorialData( string.Empty, false, string.Empty, "[3E0000]お疲れ様！\nだんだん掘るのが\nさまになって\nきたんじゃない？[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]ところで\nそろそろ[FF0000]新しい\nピッケル[-]が\n欲しいと\n思わない？[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]ピッケルは\n[FF0000]魔女の家[-]の中で\n作ることが\nできるよ！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]さっそく\nやってみよう！[-]", 23 )
        },
        // MAIN_GAME_PickelMake_01
        new TutorialData[] {
             new TutorialData( "PICKEL_Gacha03JP", true, "tutorial_chara_01", "[3E0000]ここでは魔法の釜\nを使ってピッケル\nを作ることが\nできるんだ！[-]", 23 )
            , new TutorialData( "PICKEL_Gacha01JP", true, string.Empty, "[3E0000]釜の中に\n[FF0000]ストーン[-]をいれる\nといろんな種類の\nピッケルが\nできあがるんだ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]試しに、[FF0000]鉄の釜[-]で\nピッケルを\n作ってみようよ！[-]", 23 )
        },
        // MAIN_GAME_NewPickel_01
        new TutorialData[] {
             new TutorialData( "PICKEL_Gacha01JP", true, "tutorial_chara_01", "[3E0000]おめでとう！\n[FF0000]新しいピッケル[-]を\n手に入れたね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ここで手に入る\nピッケルは\nいままでの\nピッケルより[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000][FF0000]掘り回数が\n多かったり\n特別なスキルを\n持ってたり[-]\nするんだ！[-]", 23 )
            , new TutorialData( "PICKEL_Gacha02JP", true, string.Empty, "[3E0000]あ！！\n言い忘れてた！\n釜にも種類が\nあるんだ。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000][FF0000]横にスワイプ[-]する\nと切り替えること\nができるよ。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]釜を変えると\n[FF0000]もっと強いスキル[-]\nを持った\nピッケルが\n手に入るかもね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]スキルって\nいうのは、[FF0000]硬い\nブロックを一撃で\n壊せちゃったり[-][-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]爆弾の箱を\n壊した時に\n[FF0000]爆発が強く\nなったり[-]する\n特殊能力の\nことだよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]だから、ワールド\nに合わせて\nピッケルを\n使い分けると[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]スコアアップも\n間違いなし！\nだね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]スキルは\nいろんな種類が\nあるから[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]たくさんピッケル\nを作って\nいろいろ\nためしてみてね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]それじゃあ\nもどるボタンを\n押してホームに\n戻ろう！[-]", 23 )
        },
        // MAIN_GAME_StrongGotoForge_01 
        new TutorialData[] {
             new TutorialData( string.Empty, false, string.Empty, "[3E0000]そういえば\nピッケルは\n[FF0000]強化[-]もできる\nみたいだね。[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]さっき新しい\nピッケルを\n手に入れた所だし[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]ちょっと\nピッケルを\n強化してみない？[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000][FF0000]赤い煉瓦の\n鍛冶場[-]で\n[FF0000]強化[-]が\nできるみたい[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]さっそく\nいってみようよ！[-]", 23 )
        },
        // MAIN_GAME_Strong_01 
        new TutorialData[] {
             new TutorialData( "PICKEL_Gacha01JP", true, "tutorial_chara_01", "[3E0000]どうやらピッケル\nは他のピッケル\nと組み合わせる\nことで[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]強くすることが\nできるみたい\nだね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]じゃあまずは\n[FF0000]強化したい\nピッケル[-]を\n選んで[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]次に、[FF0000]素材として\n組み合わせる\nピッケル[-]を\n選んでね！[-]", 23 )
            , new TutorialData( "PICKEL_Strong01JP", true, string.Empty, "[3E0000]最後に[FF0000]強化ボタン[-]\nを押すと\n強化開始！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]早速\nやってみて！[-]", 23 )
        },
        // MAIN_GAME_StrongEnd_01 
        new TutorialData[] {
             new TutorialData( string.Empty, false, string.Empty, "[3E0000]これでピッケルの\n強化ができたね！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]ピッケルを強化\nすると、[FF0000]掘り回数\nが増えたり[-][-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000][FF0000]ブロックを\n掘った時の\n点数があがったり[-]\nするんだ！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]余ったピッケルが\nあれば、積極的に\n強化すれば\nいいと思うよ！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]それじゃあ早速\n君が強化した\nピッケルで\n掘りにいこうよ！[-]", 23 )
        },
        // MAIN_GAME_HomeAfterStrong_01
        new TutorialData[] {
            new TutorialData( string.Empty, true, string.Empty, "[3E0000]ピッケル強化したあとホームにいったかの判定用[-]", 23 )
        },
        // MAIN_GAME_ExchangePickel_01
        new TutorialData[] {
             new TutorialData( "PICKEL_Gacha01JP", true, "tutorial_chara_01", "[3E0000]お宝を掘るための\nピッケルはここで\n選ぶんだ[-]", 23 )
            , new TutorialData( "CheckPointArrowJP", true, string.Empty, "[3E0000]ピッケルは\n[FF0000]チェックポイント\n毎に持ち替える[-]\nから[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ステージの長さと\nピッケルの掘り\n回数をよく\n見比べて\n選ぼうね！[-]", 23 )
            , new TutorialData( "PICKEL_Gacha01JP", true, string.Empty, "[3E0000]そういえば……\nさっき魔女の家で\n手に入れた\nピッケルには\n[FF0000]ペンキ強化[-]\nっていうスキルが\nついているんだ。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ペンキの箱を\n壊した時に\n[FF0000]いつもより多く\nブロックの色を\n変えてくれる[-]よ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]さっそくつかって\nみようよ！[-]", 23 )
            , new TutorialData( "PICKELSelect01JP", true, string.Empty, "[3E0000]「[FF0000]おまかせ[-]」を\n押すと、その階層\nに適した\nピッケルを\n自動で当てはめて\nくれるよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]試しに\n「[FF0000]おまかせ[-]」を\n押してみると\nいいよ！[-]", 23 )
        },
        // MAIN_GAME_CollectStar_01
        new TutorialData[] {
             new TutorialData( "CollectStarJP", true, "tutorial_chara_03", "[3E0000]お！\n[FF0000]星[-]がたくさん\n集まったね！[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_01", "[3E0000][FF0000]星[-]は、ステージ内\nで、いい[FF0000]スコア[-]を\n取るともらえるよ[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]この[FF0000]星をたくさん\n集めると、家具を\n新しく注文できる\nようになる[-]ん\nだって！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]同じワールドの\n家具をたくさん\n集めると[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]そのワールドの\nステージのスコア\nに、[FF0000]ボーナスが\nつく[-]ようになる\nから[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]たくさん星を\n集めて、たくさん\n注文できる\n家具を\n増やそうよ！[-]", 23 )
        },
        // MAIN_GAME_AllPickel_01
        new TutorialData[] {
             new TutorialData( "AboutPickelJP", true, "tutorial_chara_01", "[3E0000]お疲れ様！\nどんどんスコアが\n伸びてきたね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]でも君ならきっと\nもっとスコアを\n伸ばせると\nおもうんだ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]じゃあここで\n[FF0000]スコアをたくさん\n取るための\nおさらい[-]だよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]一つ目は\n[FF0000]ピッケルの\n強化[-]だね[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ピッケルを強化\nすると、掘り回数\nや掘った時の\nスコアボーナスが\n増えるんだ。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]二つ目は\n[FF0000]良いピッケルを\n手に入れる事[-]だね[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]釜で作った\nピッケルは\n掘り回数が多い\nものやレアな\nスキルがついて\nいたりするから[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]たくさん掘れる\nようになって\nスコアもアップ\nするよ！[-]", 23 )
            , new TutorialData( "AboutBonusJP", true, string.Empty, "[3E0000]三つ目は\n[FF0000]ランクを\n上げる[-]ことだね。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ランクは簡単！\n君のランクが\nあがればあがる\nほど、スコアに\nボーナスがつく\nようになるんだよ[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]最後の四つ目は\n[FF0000]家具を集めること[-][-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]家具を集めること\nでもスコア\nボーナスが\nつくんだ。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]…こんな\nところだね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]いろんな方法で\n目指せ！\nハイスコア！[-]", 23 )
        },
        // MAIN_GAME_HomeAfterAllPickel_01
        new TutorialData[] {
             new TutorialData( string.Empty, false, "tutorial_chara_01", "[3E0000]ステージクリア\nお疲れ様！\nもう10個も\nクリア\nしたんだね！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]そういえば\nいろいろと\n新しい家具が\n追加されたよ！[-]", 23 )
            , new TutorialData( "Decoration_DoorJP", true, string.Empty, "[3E0000]お部屋にある[FF0000]扉[-]\nからは他の人の\nお部屋が\n見れるよ！[-]", 23 )
            , new TutorialData( "Decoration_PostJP", true, string.Empty, "[3E0000][FF0000]ポスト[-]は\n君へのお届けもの\nが届くよ！\nこまめにみると\nいいよ！[-]", 23 )
            , new TutorialData( "Decoration_BookshelfJP", true, string.Empty, "[3E0000][FF0000]キッズ本棚[-]は\nキッズ向けの\nお勉強ワールド\nに行けるよ！[-]", 23 )
            , new TutorialData( "Decoration_TVJP", true, string.Empty, "[3E0000][FF0000]テレビ[-]は\nムービーを\n見ることが\nできるよ！[-]", 23 )
            , new TutorialData( "Decoration_NoteBookJP", true, string.Empty, "[3E0000]それと、お部屋に\n置いてある\n[FF0000]パソコン[-]は[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ミッションの\n確認や\nお友達の\n登録が\nできたりするから[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]一回触って\n確認してみてね！[-]", 23 )
            , new TutorialData( "TitleLOGOJP", true, string.Empty, "[3E0000]だいたい\nこんな\nところだね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]説明書きに\n書いてあるのは\nこれで最後だね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ここからは\n君の自由に\n遊べばいいよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]たくさん遊んで\nお部屋を飾って\n楽しんでね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]さぁ！\nレッツ\nざくざく\nトレジャー！[-]", 23 )
        },
        // MAIN_GAME_Dig0_01
        new TutorialData[] {
             new TutorialData( "Dig0JP", true, "tutorial_chara_02", "[3E0000]ありゃ、[FF0000]掘り回数\nが残りゼロ[-]に\nなっちゃった…  [-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_06", "[3E0000]ううん、これは\n気をつけないと\nいけないな。 [-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_01", "[3E0000]いつもは\n掘り回数の\n回復はタダじゃ\nないんだけど[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_03", "[3E0000]今回は特別！\n治してあげる！\n次からは気を付けよう！ [-]", 23 )
        },
        // MAIN_GAME_JerryGet_01 
        new TutorialData[] {
            new TutorialData( "JerryGetJP", true, "tutorial_chara_01", "[3E0000]あ、そういえば\nジェリーおじさん\nが、いなくなる\n時があるよね。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]あれは\n見えなくなった\nアイテムを[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_03", "[3E0000][FF0000]ジェリーおじさん\nが回収して\nくれた[-]っていう\nことなんだ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]宝箱でも\n工具箱でも\n[FF0000]アイテムなら\nなんでも回収\nしてくれる[-]よ！[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_01", "[3E0000]ジェリーおじさん\nがアイテムを回収\nしてくれた時は\n[FF0000]画面の上に\n噴き出し[-]が\nでるから[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]よくみておくと\nいいよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]回収してくれた\nアイテムは\nネコさんが\n自分で取った時と\nおんなじ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ちゃんと\nネコさん達のもの\nになるからね！\n安心して！[-]", 23 )
        },
        // MAIN_GAME_JerryStage_Enter_01
        new TutorialData[] {
            new TutorialData( "JerryRushJP", true, string.Empty, "[3E0000]どうやら、\nここは[FF0000]隠し部屋[-]\nみたいだね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000][FF0000]掘り回数が\n減らない[-]\n特別なピッケルで[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]たくさん素材と\nスコアを\n集められる\nみたいだよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ただし！\n[FF0000]隠し部屋に\nいられる\n時間[-]は、限られて\nいるみたいだね。[-]", 23 )
            , new TutorialData( "JerryStageItemJP", true, string.Empty, "[3E0000]でも、この\n部屋には\n[FF0000]特別なアイテム[-]が\n二種類ある\nみたいだね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]一つは[FF0000]ドリンク[-]！\n取るとしばらくの\n間、[FF0000]硬いブロック\nも一回で壊せる[-]\nようになる\nみたい！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]二つ目は\n[FF0000]時計[-]だね！\n取ると、[FF0000]少しだけ\n隠し部屋に\nいられる時間が\nながくなる[-]\nみたいだ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]よし！\nこのアイテムも\n上手く使って\n時間内にたくさん\n掘っちゃおう！[-]", 23 )
        },
        // MAIN_GAME_PlayerRankUP_01
        new TutorialData[] {
            new TutorialData( string.Empty, false, "tutorial_chara_01", "[3E0000]おっ！\n[FF0000]ランク[-]があがった\nみたいだね！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]ランクがあがると\n[FF0000]お友達をたくさん\n登録できたり\nスコアにボーナス\nがつく[-]ように\nなるよ！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]ランクの上げ方は\n簡単だよ！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]ステージをクリア\nすると経験値が\nもらえて、[FF0000]経験値\nがたまったら\nランクアップ[-]\nするんだ！[-]", 23 )
            , new TutorialData( string.Empty, false, "tutorial_chara_04", "[3E0000]お友達の登録や\nスコアについての\n説明はあとで\nするとして[-]", 23 )
            , new TutorialData( string.Empty, false, "tutorial_chara_03", "[3E0000]ともかくランクを\n上げれば\n上げるほどお得\nってことを\n覚えておくと\nいいよ！[-]", 23 )
        },
        // MAIN_GAME_Goalbonus_01
        new TutorialData[] {
             new TutorialData( "HanabiJP", true, "tutorial_chara_01", "[3E0000]さっき\n打ち上がったのは\n[FF0000]花火[-]だね！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ステージの\nいろんな所に\n落ちてるんだ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]花火は\nゴールすると\n打ち上がって[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_03", "[3E0000]ブロックに\n当たると\n[FF0000]ブロックを壊して\nくれる[-]んだ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]もちろん\n壊れたブロックの\n素材やスコアは\nちゃんと\n手に入るよ！[-]", 23 )
        },
        // MAIN_GAME_HomeSaveFurnitureSet_01
        new TutorialData[] {
             new TutorialData( "HOUCEHOLD_Save01JP", true, "tutorial_chara_01", "[3E0000]家具の組み合わせ\nと配置した場所は  [-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000][FF0000]4パターンまで\n保存[-]しておくこと\nができるんだ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]お気に入りの\nコーディネートが\nできたら [-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ここに残すように\nするといいよ！[-]", 23 )
        },
        // MAIN_GAME_HomeIssueFurniture_01
        new TutorialData[] {
             new TutorialData( "HOUCEHOLD_Material01JP", true, "tutorial_chara_01", "[3E0000]家具を注文する\nときに使う[FF0000]素材の\n確認[-]はココ。  [-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]欲しい家具\nを注文するのに、\nどの素材が足り\nないのか、 [-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ここで確認\nしよう！ [-]", 23 )
        },
        // MAIN_GAME_HomeSell_01
        new TutorialData[] {
             new TutorialData( "HOUCEHOLD_Sale01JP", true, "tutorial_chara_01", "[3E0000]余った家具や\nいらなくなった\n[FF0000]家具はゴールドと\n交換[-]できるんだ。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ゴールドは家具を\n注文する時に\n使えるからね[-]", 23 )
        },
        // MAIN_GAME_HomeOpenDoor_01
        new TutorialData[] {
             new TutorialData( "AC01JP", true, "tutorial_chara_01", "[3E0000]他の人がつくった\nお部屋が\nどうなってるか\n気にならない？[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ここは\n[FF0000]他の人のお部屋[-]を\nのぞきにいける\n所だよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]画面の中の\n[FF0000]扉[-]を選べば[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000][FF0000]お友達の部屋[-]を\n見ることが\nできちゃうん\nだよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]それに\nフェイスブック\nと連携すれば[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]もっといろんな\nお友達と\n交流することも\nできるし[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000][FF0000]素敵な特典[-]も\nついてくる\nみたいだよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ねぇ\nせっかくだから[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]君も\nフェイスブック\nと連携\nしてみようよ！[-]", 23 )
        },
        // PASS By2
        new TutorialData[] {
             new TutorialData( string.Empty, true, string.Empty, "[3E0000]Bramwell[-]", 23 )
        },
        // MAIN_GAME_EasySet_01
        new TutorialData[] {
            new TutorialData( string.Empty, false, "tutorial_chara_01", "[3E0000]レッツスタディ！\nここでは\n[FF0000]お子様向けの\nお勉強[-]が\nできるんだ！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]まずは\n[FF0000]パスワードを\n入力[-]してね！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]この[FF0000]パスワードを\n再入力[-]しないと[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000][FF0000]ホームに\n戻れない[-]ように\nなってるんだ！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]お子様が\nお勉強以外の\n他の機能を\n触らないように\nするための\nものだよ！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000][FF0000]パスワードの\n再入力[-]は\n画面の右下から\nできるからね！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]覚えておいて！[-]", 23 )
        },
        // MAIN_GAME_EasyMode_01
        new TutorialData[] {
             new TutorialData( "BOOKSHELF01JP", true, "tutorial_chara_01", "[3E0000]ようこそ\n[FF0000]キッズモード[-]へ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ここでは\nゲームをしながら\nおべんきょうが\nできるよ！[-]", 23 )
            , new TutorialData( "BOOKSHELF02JP", true, string.Empty, "[3E0000]ステージうえに\n[FF0000]もんだい[-]が\nがでくるから[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_03", "[3E0000][FF0000]こたえの\nかかれている\nブロック[-]を\nタッチして\nネコさんに\nほってもらおう！ [-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000][FF0000]せいかい[-]すると\nさきへすすめる\nからね！[-]", 23 )
        },
        // MAIN_GAME_HomeOption_01
        new TutorialData[] {
            new TutorialData( string.Empty, false, string.Empty, "[3E0000]ここでは\nゲーム内の設定や\nミッションの確認\nができるんだ！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]順番に\n説明していくね！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000][FF0000]デイリー\nミッション[-]は\n毎日内容が変わる\nミッションだね。[-]", 18 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000][FF0000]チャレンジ\nミッション[-]は\n毎日変わるわけ\nじゃないけど\nクリアする毎に\n内容が変わって\nいくんだ。[-]", 19 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]ミッションには\n達成条件が\n書いてあるから\n達成して\nゴールドや\nストーンを\n貰っちゃおうよ[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]こっちの\n[FF0000]プロフィール[-]は\n自分の名前と\n紹介文が\n変更できるんだ！[-]", 21 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000][FF0000]フレンド管理[-]は\nお友達の登録と\n登録している\nお友達の確認が\nできるよ！[-]", 20 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000][FF0000]フェイスブックと\n連携[-]もできる\nみたいだから\nぜひやってみてよ[-]", 20 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]他にも\nいろいろと\n設定できるから\n実際に見てみてね[-]", 23 )
        },
        // MAIN_GAME_AnshinSetting_01
        new TutorialData[] {
            new TutorialData( string.Empty, false, "tutorial_chara_01", "[3E0000]この設定は\n[FF0000]安心設定[-]だね！\n勝手に課金\nされないように\nするための\n設定だよ！[-]", 23 )
            , new TutorialData( string.Empty, false, "tutorial_chara_02", "[3E0000]お子様に渡した時\nとかに、勝手に\nお金を使われ\nちゃったら\n困るもんね。[-]", 23 )
            , new TutorialData( string.Empty, false, "tutorial_chara_01", "[3E0000]一度設定すると\n[FF0000]ここで設定した\nパスワードを\n入力しない限り[-][-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000][FF0000]課金することが\nできなくなる[-]よ！[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]万が一\n[FF0000]パスワードを\n忘れてしまった\n時は、この設定を\nオフ[-]にすると\nいいよ[-]", 23 )
            , new TutorialData( string.Empty, false, string.Empty, "[3E0000]もう一度\nオンにしたら\nパスワードを\n再設定できる\nからね！[-]", 23 )
        },
        // チェックポイントの説明
        new TutorialData[] {
             new TutorialData( "CheckPointArrowJP", true, string.Empty, "[3E0000]そうそう、この\n[FF0000]チェックポイント[-][-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]通過すると\nネコさんが\n[FF0000]ピッケルを\n新しいものに\n持ち替える[-]んだ。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ピッケルの残り\n回数がゼロに\nなる前に[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]チェックポイント\nを通るように\n注意しよう。[-]", 23 )
        },
        // MAIN_GAME_JerryItem_01 
        new TutorialData[] {
             new TutorialData( "GoalJP", true, string.Empty, "[3E0000]なし[-]", 23 )
        },
        // MAIN_GAME_NameInput_02
        new TutorialData[] {
             new TutorialData( string.Empty, true, string.Empty, "[3E0000]デフォルト名がついたことで判定できなくなったので追加[-]", 23 )
        },
        // 高難易度ステージ初プレイ
        new TutorialData[] {
             new TutorialData( string.Empty, false, "tutorial_chara_01", "[3E0000]あ、ちょっとまって。[-]", 23 )
            , new TutorialData( string.Empty, false, "tutorial_chara_02", "[3E0000]ここから先は\n[FF0000]かなりピッケルを\n強化しないと\n難しい[-]ようだね。[-]", 23 )
            , new TutorialData( string.Empty, false, "tutorial_chara_05", "[3E0000]もし全然クリア\nできなかったら\n後回しにして、\n[FF0000]他の本に\nチャレンジ[-]した\n方がいいかもね。[-]", 23 )
        },
        // スキルについて
        new TutorialData[] {
              new TutorialData( "Tutorial_texture_00", true, "tutorial_chara_01", "[3E0000]あ！\n右上を見てみて！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ここには、\n今どのスキルが\n発動しているのか\n表示されるよ！[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_06", "[3E0000]どのスキルが\n発動しているのか\n分からなかったら\nここをチェック\nしよう！[-]", 23 )
            , new TutorialData( "Tutorial_texture_01", true, "tutorial_chara_01", "[3E0000]あと、\nペンキ強化\nのスキルがついた\nピッケルを\n持っていると\nペンキの箱が\n光るよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]この状態で\n箱を壊すと、\nペンキの効果が\n上がるから\n試してみてね！[-]", 23 )
            , new TutorialData( "Tutorial_texture_02", true, "tutorial_chara_06", "[3E0000]最後に、\n下のほうにある\n「？ボタン」を\n押すと[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]持っている\nピッケルのスキル\nを確認できるよ！[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_03", "[3E0000]いろんなスキルを\n使って効率よく\n掘り進めよう！[-]", 23 )
        },
        // トゥードルスの指輪について
        new TutorialData[] {
              new TutorialData( "Tutorial_texture_03", true, "tutorial_chara_01", "[3E0000]そういえば\nちょっとお得な\n情報があるよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]黄金の釜で\nピッケルを作ると\n指輪が\n手に入るよ！[-]", 23 )
            , new TutorialData( "Tutorial_texture_04", true, string.Empty, "[3E0000]この指輪を\nトゥードルスに\n渡すと色々な\nアイテムと交換\nしてくれるよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]交換できる\nアイテムは定期的\nに変わるから\nこまめに\nチェックしよう！[-]", 23 )
        },
        // オススメ家具作成について
        new TutorialData[] {
              new TutorialData( "Tutorial_texture_05", true, "tutorial_chara_01", "[3E0000]あ、作れる家具が\nあるみたいだね。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ステージで集めた\n素材で家具が\n作れるようになる\nとここに表示\nされるよ！[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_03", "[3E0000]作りたい家具が\n表示されたら\nさっそく注文\nしよう！[-]", 23 )
        },
        // ワールドで作れる家具について
        new TutorialData[] {
              new TutorialData( "Tutorial_texture_06", true, "tutorial_chara_01", "[3E0000]ここでは、\nワールドごとに\n作れる家具が\n表示されるよ。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]作るのに必要な\n星の数や素材が\n取れる場所も\n書いてあるから[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]素材を集める\nときに参考にする\nといいよ。[-]", 23 )
        },
        // レア星について
        new TutorialData[] {
              new TutorialData( "Tutorial_texture_07", true, "tutorial_chara_01", "[3E0000]お疲れ様！\n順調にステージを\nクリアしている\nみたいだね。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]気づいているかも\nしれないけど、\n星にはスコア以外\nの条件を満たす\nことで取れる\nものがあるんだ。[-]", 23 )
            , new TutorialData( "Tutorial_texture_08", true, string.Empty, "[3E0000]この星を\n集めていくと、\n作れる家具が\nさらに増えるから[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]余裕がある人は\nチャレンジして\nみるといいよ！[-]", 23 )
        },
        // 拍手について
        new TutorialData[] {
              new TutorialData( "Tutorial_texture_09", true, "tutorial_chara_01", "[3E0000]おめでとう！\n拍手をして\nもらえた\nみたいだね。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]君の部屋を\n見に来た友達が\n拍手をしてくれる\nことがあるよ、[-]", 23 )
            , new TutorialData( "Tutorial_texture_10", true, "tutorial_chara_03", "[3E0000]拍手をしてくれた\nお礼に、友達の\n部屋に行って\nお返しの拍手を\nしよう！[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_01", "[3E0000]あと、ここでは\nフレンド申請も\nできるから、\nまだなら\n申請しておくと\nいいよ。[-]", 23 )
        },
        // 曜日の本について
        new TutorialData[] {
              new TutorialData( "Tutorial_texture_11", true, "tutorial_chara_01", "[3E0000]やあ、\nここはピッケルを\n強化するための\n素材がたくさん\n入手できる\nステージだよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]曜日によって\n入手できる素材が\n変わるから[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_03", "[3E0000]たくさん素材を\n集めてピッケルを\n強くしていこう！[-]", 23 )
            , new TutorialData( "Tutorial_texture_12", true, "tutorial_chara_01", "[3E0000]あと、\nこのステージは\n出口がたくさん\nあって好きな\nところから\nクリアできるよ。[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]ピッケルの\n掘り回数が\n少なくなったら\n無理せずに\n近くの出口から\nクリアしよう！[-]", 23 )
        },
        // 家具をタップでリアクションを発動
        new TutorialData[] {
              new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]お疲れ様！\n家具の楽しみ方に\nついての\n情報だよ！[-]", 23 )
            , new TutorialData( string.Empty, true, string.Empty, "[3E0000]家具の中には\n押すとネコさんや\nジェリーおじさん\nがリアクション\nしてくれるものが\nあるんだ。[-]", 23 )
            , new TutorialData( string.Empty, true, "tutorial_chara_03", "[3E0000]リアクションして\nくれる家具は\n色々あるから\nたくさん作って\n試してみよう！[-]", 23 )
        },
        // イベントチュートリアルID1 ステージ1
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID1 ステージ1の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID1 ステージ5
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID1 ステージ5の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID2 ステージ1
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID2 ステージ1の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID2 ステージ5
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID2 ステージ5の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID3 ステージ1
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID3 ステージ1の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID3 ステージ5
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID3 ステージ5の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID4 ステージ1
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID4 ステージ1の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID4 ステージ5
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID4 ステージ5の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID5 ステージ1
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID5 ステージ1の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID5 ステージ5
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID5 ステージ5の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID6 ステージ1
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID6 ステージ1の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID6 ステージ5
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID6 ステージ5の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID7 ステージ1
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID7 ステージ1の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID7 ステージ5
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID5 ステージ1の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID8 ステージ1
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID8 ステージ1の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID8 ステージ5
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID8 ステージ5の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID9 ステージ1
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID9 ステージ1の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID9 ステージ5
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID9 ステージ5の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID10 ステージ1
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID10 ステージ1の\nチュートリアルです[-]", 23 ),
        },
        // イベントチュートリアルID10 ステージ5
        new TutorialData[] {
            new TutorialData( "Tutorial_texture_13", true, "tutorial_chara_01", "[3E0000]（仮）イベントチュートリアルID10 ステージ5の\nチュートリアルです[-]", 23 ),
        },
    };

    /// <summary>
    /// Ties a puzzle tutorial label to two numbers. The first groups entries from 1 to 7. The
    /// second rises within each group and is 0 for the first entry of groups 2 and 7. Entries are
    /// sorted by group and then by the second number. In group 1, for example, DigAll_01 is at 108,
    /// TomMove_01 at 234 and Goal_Approach_01 at 414. A zero entry such as DigCount_01 in group 2
    /// comes before any other entry in that group. Each label appears only once, so each tutorial
    /// has exactly one trigger point in this table.
    /// </summary>
    public static readonly TutorialCondition[] mainPuzzle_CondirionList = {
        new TutorialCondition( 1, 108, eTutorialLabel.MAIN_GAME_DigAll_01 )
        ,new TutorialCondition( 1, 234, eTutorialLabel.MAIN_GAME_TomMove_01 )
        ,new TutorialCondition( 1, 414, eTutorialLabel.MAIN_GAME_Goal_Approach_01 )
        ,new TutorialCondition( 2, 0, eTutorialLabel.MAIN_GAME_DigCount_01 )
        ,new TutorialCondition( 2, 46, eTutorialLabel.MAIN_GAME_HardBlock_01 )
        ,new TutorialCondition( 2, 112, eTutorialLabel.MAIN_GAME_JerryStage_Apper_01 )
        ,new TutorialCondition( 2, 150, eTutorialLabel.MAIN_GAME_ToolBox_01 )
        ,new TutorialCondition( 3, 84, eTutorialLabel.MAIN_GAME_BomBox_01 )
        ,new TutorialCondition( 4, 66, eTutorialLabel.MAIN_GAME_Example_01 )
        ,new TutorialCondition( 5, 40, eTutorialLabel.MAIN_GAME_Paint_01 )
        ,new TutorialCondition( 7, 0, eTutorialLabel.MAIN_GAME_ExplainSkill_01 )
    };

    /// <summary>
    /// Lists the button IDs tied to each tutorial index, in the same order as tutorialTitleList.
    /// Most entries are empty arrays, not null, so code can loop over them without a null check.
    /// Index 22 has two IDs, Furniture_ID9 then Furniture_BuyOK, and index 32 has four Combine_ IDs
    /// in a fixed order. That order follows the pages for those indices: the target pickaxe is
    /// picked first, then the material, then the decide button. Index 48 holds Option_Friend_FB.
    /// Any non-empty entry must stay at the index of the tutorial whose pages refer to those
    /// buttons.
    /// </summary>
    public static readonly eTutorialButtonID[][] tutorialButtonIDList_ = new eTutorialButtonID[][]{
        // 0
        new eTutorialButtonID[]{ },
        // 1
        new eTutorialButtonID[]{ },
        // 2
        new eTutorialButtonID[]{ },
        // 3
        new eTutorialButtonID[]{ },
        // 4
        new eTutorialButtonID[]{ },
        // 5
        new eTutorialButtonID[]{ },
        // 6
        new eTutorialButtonID[]{ },
        // 7
        new eTutorialButtonID[]{ },
        // 8
        new eTutorialButtonID[]{ },
        // 9
        new eTutorialButtonID[]{ },
        // 10
        new eTutorialButtonID[]{ },
        // 11
        new eTutorialButtonID[]{ },
        // 12
        new eTutorialButtonID[]{ },
        // 13
        new eTutorialButtonID[]{ },
        // 14
        new eTutorialButtonID[]{ },
        // 15
        new eTutorialButtonID[]{ },
        // 16
        new eTutorialButtonID[]{ },
        // 17
        new eTutorialButtonID[]{ },
        // 18
        new eTutorialButtonID[]{ },
        // 19
        new eTutorialButtonID[]{ },
        // 20 MAIN_GAME_Home_01
		new eTutorialButtonID[]{ eTutorialButtonID.Home_CallBox, },
		// 21 MAIN_GAME_OrderFurniture_01
		new eTutorialButtonID[]{ eTutorialButtonID.Furniture_Order, },
		// 22 MAIN_GAME_Home_02
		new eTutorialButtonID[]{ eTutorialButtonID.Furniture_ID9, eTutorialButtonID.Furniture_BuyOK, },
        // 23
        new eTutorialButtonID[]{ },
        // 24
		new eTutorialButtonID[]{ },
        // 25
		new eTutorialButtonID[]{ },
        // 26
        new eTutorialButtonID[]{ },
        // 27
        new eTutorialButtonID[]{ },
        // 28 MAIN_GAME_GotoForge_01
        new eTutorialButtonID[]{ eTutorialButtonID.Home_GachaTent, },
        // 29 MAIN_GAME_PickelMake_01
        new eTutorialButtonID[]{ eTutorialButtonID.Gacha_01, eTutorialButtonID.Gacha_NormalDecide, },
        // 30 MAIN_GAME_NewPickel_01
        new eTutorialButtonID[]{ eTutorialButtonID.Gacha_Back, },
        // 31 MAIN_GAME_StrongGotoForge_01
        new eTutorialButtonID[]{ eTutorialButtonID.Home_PickelForge, },
        // 32 MAIN_GAME_Strong_01
        new eTutorialButtonID[]{
            eTutorialButtonID.Combine_Target00,
            eTutorialButtonID.Combine_SelectTarget,
            eTutorialButtonID.Combine_Material,
            eTutorialButtonID.Combine_Decide,
        },
        // 33 MAIN_GAME_StrongEnd_01
        new eTutorialButtonID[]{ eTutorialButtonID.Combine_GoHome, },

        // 34 MAIN_GAME_HomeAfterStrong_01
        new eTutorialButtonID[]{ },
        // 35 MAIN_GAME_ExchangePickel_01
        new eTutorialButtonID[]{ },
        // 36 MAIN_GAME_CollectStar_01
        new eTutorialButtonID[]{ },
        // 37 MAIN_GAME_AllPickel_01
        new eTutorialButtonID[]{ },
        // 38 MAIN_GAME_HomeAfterAllPickel_01
        new eTutorialButtonID[]{ },
        // 39 MAIN_GAME_Dig0_01
        new eTutorialButtonID[]{ },
        // 40 MAIN_GAME_JerryGet_01
        new eTutorialButtonID[]{ },
        // 41 MAIN_GAME_JerryStage_Enter_01
        new eTutorialButtonID[]{ },
        // 42 MAIN_GAME_PlayerRankUP_01
        new eTutorialButtonID[]{ },
        // 43 MAIN_GAME_Goalbonus_01
        new eTutorialButtonID[]{ },
        // 44 MAIN_GAME_HomeSaveFurnitureSet_01
        new eTutorialButtonID[]{ },
        // 45 MAIN_GAME_HomeIssueFurniture_01
        new eTutorialButtonID[]{ },
        // 46 MAIN_GAME_HomeSell_01
        new eTutorialButtonID[]{ },
        // 47 MAIN_GAME_HomeOpenDoor_01
        new eTutorialButtonID[]{ },
        // 48 FB
        new eTutorialButtonID[]{ eTutorialButtonID.Option_Friend_FB, },
        // 49 MAIN_GAME_EasySet_01
        new eTutorialButtonID[]{},
        // 50 MAIN_GAME_EasyMode_01
        new eTutorialButtonID[]{},
        // 51 MAIN_GAME_HomeOption_01
        new eTutorialButtonID[]{},
        // 52 MAIN_GAME_AnshinSetting_01
        new eTutorialButtonID[]{},
        // 53 チェックポイント
        new eTutorialButtonID[]{},
        // 54 MAIN_GAME_JerryItem_01
        new eTutorialButtonID[]{},
        // 55 MAIN_GAME_NameInput_02
        new eTutorialButtonID[]{},
        // 56 高難易度ステージ初プレイ
        new eTutorialButtonID[]{},
        // 57 スキルについて
        new eTutorialButtonID[]{},
        // 58 トゥードルスの指輪について
        new eTutorialButtonID[]{},
        // 59 オススメ家具作成について
        new eTutorialButtonID[]{},
        // 60 ワールドで作れる家具について
        new eTutorialButtonID[]{},
        // 61 レア星について
        new eTutorialButtonID[]{},
        // 62 拍手について
        new eTutorialButtonID[]{},
        // 63 曜日の本について
        new eTutorialButtonID[]{},
        // 64 家具をタップでリアクションを発動
        new eTutorialButtonID[]{},

        // 65 イベントチュートリアルID1 ステージ1
        new eTutorialButtonID[]{},
        // 66 イベントチュートリアルID1 ステージ5
        new eTutorialButtonID[]{},
        // 67 イベントチュートリアルID2 ステージ1
        new eTutorialButtonID[]{},
        // 68 イベントチュートリアルID2 ステージ5
        new eTutorialButtonID[]{},
        // 69 イベントチュートリアルID3 ステージ1
        new eTutorialButtonID[]{},
        // 70 イベントチュートリアルID3 ステージ5
        new eTutorialButtonID[]{},
        // 71 イベントチュートリアルID4 ステージ1
        new eTutorialButtonID[]{},
        // 72 イベントチュートリアルID4 ステージ5
        new eTutorialButtonID[]{},
        // 73 イベントチュートリアルID5 ステージ1
        new eTutorialButtonID[]{},
        // 74 イベントチュートリアルID5 ステージ5
        new eTutorialButtonID[]{},
        // 75 イベントチュートリアルID6 ステージ1
        new eTutorialButtonID[]{},
        // 76 イベントチュートリアルID6 ステージ5
        new eTutorialButtonID[]{},
        // 77 イベントチュートリアルID7 ステージ1
        new eTutorialButtonID[]{},
        // 78 イベントチュートリアルID7 ステージ5
        new eTutorialButtonID[]{},
        // 79 イベントチュートリアルID8 ステージ1
        new eTutorialButtonID[]{},
        // 80 イベントチュートリアルID8 ステージ5
        new eTutorialButtonID[]{},
        // 81 イベントチュートリアルID9 ステージ1
        new eTutorialButtonID[]{},
        // 82 イベントチュートリアルID9 ステージ5
        new eTutorialButtonID[]{},
        // 83 イベントチュートリアルID10 ステージ1
        new eTutorialButtonID[]{},
        // 84 イベントチュートリアルID10 ステージ5
        new eTutorialButtonID[]{},
    };

    // チュートリアルの連鎖表示リスト
    public static readonly eTutorialLabel[][] tutorialChainList = {
        new eTutorialLabel[]{  		
            eTutorialLabel.HOME_OrderFurniture_01,
            eTutorialLabel.HOME_Houcehold_Enter_01,
            eTutorialLabel.HOUCEHOLD_Order_01, },
        new eTutorialLabel[]{  		
            eTutorialLabel.HOME_GotoGacha_01,
            eTutorialLabel.PICKEL_Gacha_01, },
        new eTutorialLabel[]{
            eTutorialLabel.HOME_GotoForge_01,
            eTutorialLabel.PICKEL_Strong_01, },
    };
}
