unit Main;

interface

uses
  Windows, SysUtils, Forms, StdCtrls, Helper;

type
  TMain = class(TForm)
    Label1: TLabel;
    Edit1: TEdit;
    Button1: TButton;
  private
    { Private declarations }
  public
    { Public declarations }
  end;

var
  Main: TMain;

implementation

{$R *.dfm}

end.
