CREATE TABLE IF NOT EXISTS CCSGrupo (
  tbCountry CHAR(3) NOT NULL,
  CCSGrupoID CHAR(20) NOT NULL,
  CCSGrupoDescripcion CHAR(100),
  CCSGrupoEstado SMALLINT,
  CCSGrupoUsuario CHAR(30),
  CCSGrupoFecha DATE,
  CCSGrupoHora VARCHAR(8),
  CCSGrupoHost VARCHAR(100),
  CCSGrupoBase VARCHAR(100),
  CCSGrupoPort INTEGER,
  CCSGrupoToken CHAR(20),
  CCSGrupoUser CHAR(20),
  CCSGrupoPasswd CHAR(100),
  CCSGrupoExecute CHAR(20),
  CCSGrupoSecurity SMALLINT,
  CCSGrupoURL VARCHAR(1000),
  PRIMARY KEY (tbCountry, CCSGrupoID)
);

-- The grid state and columns choice that each user saved, as XML, under the work-with page's keys.
CREATE TABLE IF NOT EXISTS UserCustomizations (
  UserCustomizationsId VARCHAR(40) NOT NULL,
  UserCustomizationsKey VARCHAR(200) NOT NULL,
  UserCustomizationsValue VARCHAR NOT NULL,
  PRIMARY KEY (UserCustomizationsId, UserCustomizationsKey)
);
