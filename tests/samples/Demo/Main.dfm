object Main: TMain
  Left = 192
  Top = 107
  Width = 320
  Height = 200
  Caption = 'Demo'
  ClientHeight = 166
  ClientWidth = 312
  object Label1: TLabel
    Left = 16
    Top = 16
    Width = 40
    Height = 13
    Caption = 'Name:'
  end
  object Edit1: TEdit
    Left = 16
    Top = 40
    Width = 200
    Height = 21
    TabOrder = 0
  end
  object Button1: TButton
    Left = 16
    Top = 72
    Width = 75
    Height = 25
    Caption = 'OK'
    TabOrder = 1
  end
end
