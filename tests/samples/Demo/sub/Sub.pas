unit Sub;

interface

const
  iLimit=5;

implementation

end.
