//메시지 타입
public enum GlobalMsg:ushort
{
  /// <summary>
  /// Numbering starts at 1, so a zero value matches no message; later members follow in order from
  /// 1.
  /// </summary>
  MSG_ANIMAL_SELECTED = 1,	//일러스트 선택
  MSG_ANIMAL_DRAG,			//일러스트 드래그 중
  MSG_ANIMAL_DRAGRELEASE,	//일러스트 드래그 해제
  MSG_ANIMAL_SPECIAL,		//인기 캐릭 설정
  MSG_ANIMAL_BLINKANI,		//일러스트,토끼,인형의 깜박임 애니메이션
  MSG_ANIMAL_DEAD,			//일러스트 투명도 상향 호출

  MSG_RESTART
};
