program Demo;

uses
  Forms,
  Main in 'Main.pas' {Main},
  Helper in 'Helper.pas',
  Sub in 'sub\Sub.pas';

{$R *.res}

begin
  Application.Initialize;
  Application.CreateForm(TMain, Main);
  Application.Run;
end.
