unit Helper;

interface

function Twice(iValue: Integer): Integer;

implementation

function Twice(iValue: Integer): Integer;
begin
  Result := iValue * 2; // doubled
end;

end.
